/*
 * Models the theme's clrScheme element for XmlSerializer: a name attribute and twelve colour
 * children in the drawingml main namespace. XmlSerializer writes the elements in property
 * declaration order, so the properties below fix the sequence of dk1, lt1, dk2, lt2, accent1 to
 * accent6, hlink and folHlink in the output. Every slot is a ClrSchemeContent owned by this
 * object: the constructor creates all twelve and Dispose releases all twelve, so both lists must
 * change together when a slot is added or removed. Replacing a slot through its setter leaves the
 * previous object undisposed by this class.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// The theme's colour scheme (clrScheme): the twelve colour slots, declared in the order the
    /// schema requires. The slots start empty; ThemeElements fills them with the Office colours.
    /// </summary>
    public class ClrScheme : IDisposable
    {
        /// <summary>
        /// Set only after every slot has been disposed, so a second Dispose call skips the slots
        /// instead of releasing them twice.
        /// </summary>
        private bool _isDisposed = false;
        /// <summary>
        /// The schema requires a name on clrScheme.
        /// </summary>
        private string _name = "Office";
        private ClrSchemeContent _dk1 = null;
        private ClrSchemeContent _lt1 = null;
        private ClrSchemeContent _dk2 = null;
        private ClrSchemeContent _lt2 = null;
        private ClrSchemeContent _accent1 = null;
        private ClrSchemeContent _accent2 = null;
        private ClrSchemeContent _accent3 = null;
        private ClrSchemeContent _accent4 = null;
        private ClrSchemeContent _accent5 = null;
        private ClrSchemeContent _accent6 = null;
        private ClrSchemeContent _hlink = null;
        private ClrSchemeContent _folHlink = null;

        /// <summary>
        /// Every slot is created here so ThemeElements can set its colours without null checks,
        /// and Dispose can call each one. Do not set a slot to null before disposing.
        /// </summary>
        public ClrScheme()
        {
            // Each slot gets its own instance. Sharing one ClrSchemeContent between two slots
            // would make Dispose release it twice, and setting one slot's colour would change the
            // other.
            _dk1 = new ClrSchemeContent();
            _lt1 = new ClrSchemeContent();
            _dk2 = new ClrSchemeContent();
            _lt2 = new ClrSchemeContent();
            _accent1 = new ClrSchemeContent();
            _accent2 = new ClrSchemeContent();
            _accent3 = new ClrSchemeContent();
            _accent4 = new ClrSchemeContent();
            _accent5 = new ClrSchemeContent();
            _accent6 = new ClrSchemeContent();
            _hlink = new ClrSchemeContent();
            _folHlink = new ClrSchemeContent();
        }

        /// <summary>
        /// XmlSerializer leaves out attributes whose value is null, so assigning null here removes
        /// the name from the written clrScheme.
        /// </summary>
        [XmlAttribute("name")]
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

        /// <summary>
        /// The Namespace argument puts dk1 in the drawingml namespace whatever namespace the
        /// enclosing element is serialized in; each slot below repeats it for the same reason.
        /// </summary>
        [XmlElement("dk1", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Dk1
        {
            get
            {
                return _dk1;
            }
            set
            {
                _dk1 = value;
            }
        }

        /// <summary>
        /// lt1 is declared straight after dk1, so any property inserted between them would be
        /// written between these two elements.
        /// </summary>
        [XmlElement("lt1", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Lt1
        {
            get
            {
                return _lt1;
            }
            set
            {
                _lt1 = value;
            }
        }

        /// <summary>
        /// dk2 and lt2 follow the first pair and come before the accents, matching where they are
        /// declared here.
        /// </summary>
        [XmlElement("dk2", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Dk2
        {
            get
            {
                return _dk2;
            }
            set
            {
                _dk2 = value;
            }
        }

        [XmlElement("lt2", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Lt2
        {
            get
            {
                return _lt2;
            }
            set
            {
                _lt2 = value;
            }
        }

        /// <summary>
        /// The six accent slots are written accent1 through accent6, one after another, as they are
        /// declared.
        /// </summary>
        [XmlElement("accent1", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent1
        {
            get
            {
                return _accent1;
            }
            set
            {
                _accent1 = value;
            }
        }

        [XmlElement("accent2", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent2
        {
            get
            {
                return _accent2;
            }
            set
            {
                _accent2 = value;
            }
        }

        [XmlElement("accent3", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent3
        {
            get
            {
                return _accent3;
            }
            set
            {
                _accent3 = value;
            }
        }

        [XmlElement("accent4", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent4
        {
            get
            {
                return _accent4;
            }
            set
            {
                _accent4 = value;
            }
        }

        [XmlElement("accent5", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent5
        {
            get
            {
                return _accent5;
            }
            set
            {
                _accent5 = value;
            }
        }

        [XmlElement("accent6", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Accent6
        {
            get
            {
                return _accent6;
            }
            set
            {
                _accent6 = value;
            }
        }

        /// <summary>
        /// hlink and folHlink close the sequence, so a slot declared after folHlink would be
        /// written last.
        /// </summary>
        [XmlElement("hlink", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent Hlink
        {
            get
            {
                return _hlink;
            }
            set
            {
                _hlink = value;
            }
        }

        [XmlElement("folHlink", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeContent FolHlink
        {
            get
            {
                return _folHlink;
            }
            set
            {
                _folHlink = value;
            }
        }

        /// <summary>
        /// Only reports whether Dispose has completed; XmlIgnore keeps it out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// Slots are disposed without null checks. If one was set to null, the call throws
        /// NullReferenceException before the flag is set, so a later call starts again from dk1 and
        /// disposes the earlier slots a second time.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                _dk1.Dispose();
                _lt1.Dispose();
                _dk2.Dispose();
                _lt2.Dispose();
                _accent1.Dispose();
                _accent2.Dispose();
                _accent3.Dispose();
                _accent4.Dispose();
                _accent5.Dispose();
                _accent6.Dispose();
                _hlink.Dispose();
                _folHlink.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
