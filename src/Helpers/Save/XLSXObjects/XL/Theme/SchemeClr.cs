/*
 * Models a scheme color reference whose val defaults to phClr, with optional tint, shade and
 * satMod child elements. The constructor creates all three children, so callers can assign
 * TINT.Value and the others directly. Each child is serialized only when its matching Specified
 * flag is true, and the flags start false and are independent of the values. Dispose disposes the
 * three children.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    ///<remarks/>
    public class SchemeClr : IDisposable
    {
        bool _isDisposed = false;
        /// <summary>
        /// A new SchemeClr serializes val="phClr" unless Value is changed.
        /// </summary>
        string _value = "phClr";
        bool _tintSpecified = false;
        SchemeClrProperties _tint = null;
        bool _satModSpecified = false;
        SchemeClrProperties _satMod = null;
        bool _shadeSpecified = false;
        SchemeClrProperties _shade = null;

        public SchemeClr()
        {
            _tint = new SchemeClrProperties();
            _satMod = new SchemeClrProperties();
            _shade = new SchemeClrProperties();
        }

        /// <remarks/>
        [XmlAttribute("val")]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        ///<remarks/>
        [XmlIgnore]
        public bool TINTSpecified
        {
            // XmlSerializer reads TINTSpecified to decide whether TINT is written; unlike the
            // derived flags in other classes, this one is stored and must be set by the caller.
            get
            {
                return _tintSpecified;
            }
            set
            {
                _tintSpecified = value;
            }
        }

        /// <remarks/>
        [XmlElement("tint", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClrProperties TINT
        {
            get
            {
                return _tint;
            }
            // Replacing the child does not change TINTSpecified, so the new object is written only
            // if the flag is already true.
            set
            {
                _tint = value;
            }
        }

        ///<remarks/>
        [XmlIgnore]
        public bool ShadeSpecified
        {
            get
            {
                return _shadeSpecified;
            }
            set
            {
                _shadeSpecified = value;
            }
        }

        /// <remarks/>
        [XmlElement("shade", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClrProperties Shade
        {
            get
            {
                return _shade;
            }
            set
            {
                _shade = value;
            }
        }

        ///<remarks/>
        [XmlIgnore]
        public bool SatModSpecified
        {
            get
            {
                return _satModSpecified;
            }
            set
            {
                _satModSpecified = value;
            }
        }

        /// <remarks/>
        [XmlElement("satMod", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClrProperties SatMod
        {
            get
            {
                return _satMod;
            }
            set
            {
                _satMod = value;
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

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // There are no null checks here, so none of the three children may have been
                // replaced with null before Dispose.
                _tint.Dispose();
                _satMod.Dispose();
                _shade.Dispose();

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
    }
}
