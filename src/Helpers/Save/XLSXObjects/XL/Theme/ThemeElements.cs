/*
 * Builds the themeElements block of a workbook theme with fixed default content, ready to
 * serialize as soon as it is constructed. The constructor creates the color scheme and fills its
 * twelve slots. It then creates the font scheme and gives both the major and the minor font a
 * Latin typeface and thirty script-specific entries, and lets the format scheme fill itself
 * through its Create method. The three schemes are written as child elements in the same namespace
 * constant as the root, and Dispose releases whichever of them is not null. Scene3d, defined
 * alongside, models a scene3d element that owns a camera and a light rig.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// The class represents the theme elements in a XLSX document.
    /// </summary>
    [XmlRoot("themeElements", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema, IsNullable = false)]
    public class ThemeElements : IDisposable
    {
        
        #region Private Constants

        #endregion // Private Constants

        #region Private Members

        /// <summary>
        /// Each scheme is owned by this object: whatever instance a property holds when Dispose
        /// runs is disposed with it.
        /// </summary>
        private bool _isDisposed = false;
        private ClrScheme _clrScheme = null;
        private FontScheme _fontScheme = null;
        private FmtScheme _fmtScheme = null;

        #endregion // Private Members

        #region Public Members

        #endregion // Public Members

        #region Private Methods

        #endregion // Private Methods

        #region Protected Methods

        #endregion // Protected Methods

        #region Public Methods

        #endregion // Public Methods

        #region Constructor / Destructor

        /// <summary>
        /// Order matters: each scheme is created before the method that fills it, because
        /// CreateClrScheme and CreateFontScheme dereference the field at once and would throw on
        /// null. Those methods also assume that ClrScheme and FontScheme build their own nested
        /// slots, SysClr objects and font lists, since nothing here creates them. The format scheme
        /// is the only one filled by its own method rather than by a private method of this class.
        /// </summary>
        public ThemeElements()
        {
            _clrScheme = new ClrScheme();
            CreateClrScheme();
            _fontScheme = new FontScheme();
            CreateFontScheme();
            _fmtScheme = new FmtScheme();
            _fmtScheme.Create();
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        /// <summary>
        /// Assigning a new scheme after construction replaces the defaults completely; nothing here
        /// refills it, and the new object is serialized as given.
        /// </summary>
        [XmlElement("clrScheme", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema)]
        public ClrScheme ClrScheme
        {
            get
            {
                return this._clrScheme;
            }
            set
            {
                this._clrScheme = value;
            }
        }

        /// <summary>
        /// Same rule as ClrScheme: a replacement font scheme is serialized as given and disposed
        /// with this object.
        /// </summary>
        [XmlElement("fontScheme", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema)]
        public FontScheme FontScheme
        {
            get
            {
                return this._fontScheme;
            }
            set
            {
                this._fontScheme = value;
            }
        }

        /// <summary>
        /// Replacing this drops the content that FmtScheme.Create produced in the constructor.
        /// </summary>
        [XmlElement("fmtScheme", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema)]
        public FmtScheme FmtScheme
        {
            get
            {
                return this._fmtScheme;
            }
            set
            {
                this._fmtScheme = value;
            }
        }

        #endregion // Publc Properties

        #region Static Public Properties

        /// <summary>
        /// XmlIgnore keeps the flag out of the theme XML.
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
        /// Each scheme is checked for null because the setters accept null; the flag makes a second
        /// call skip everything.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._clrScheme != null)
                {
                    this._clrScheme.Dispose();
                }
                if (this._fontScheme != null)
                {
                    this._fontScheme.Dispose();
                }
                if (this._fmtScheme != null)
                {
                    this._fmtScheme.Dispose();
                }
                GC.SuppressFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation

        #region Private

        /// <summary>
        /// Fills the twelve color slots in a fixed order. Dk1 and Lt1 are system colors with a
        /// cached last color; the other ten are sRGB values written as six hex digits without a
        /// leading hash.
        /// </summary>
        private void CreateClrScheme()
        {
            // Under the XmlSerializer convention for members with a Specified suffix, a false flag
            // keeps the paired member out of the output. Dk1 is therefore written through its
            // system color only, and LastClrSpecified makes the cached value appear with it.
            this._clrScheme.Dk1.SrgbClrSpecified = false;
            this._clrScheme.Dk1.SysClrSpecified = true;
            this._clrScheme.Dk1.SysClr.Value = "windowText";
            this._clrScheme.Dk1.SysClr.LastClrSpecified = true;
            this._clrScheme.Dk1.SysClr.LastClr = "000000";

            // Lt1 repeats the Dk1 pattern with the window system color.
            this._clrScheme.Lt1.SrgbClrSpecified = false;
            this._clrScheme.Lt1.SysClrSpecified = true;
            this._clrScheme.Lt1.SysClr.Value = "window";
            this._clrScheme.Lt1.SysClr.LastClrSpecified = true;
            this._clrScheme.Lt1.SysClr.LastClr = "FFFFFF";

            // From Dk2 on, only the sRGB flag and value are set; the system-color flag is left as
            // the slot's own constructor made it.
            this._clrScheme.Dk2.SrgbClrSpecified = true;
            this._clrScheme.Dk2.SrgbClr.Value = "1F497D";
            
            this._clrScheme.Lt2.SrgbClrSpecified = true;
            this._clrScheme.Lt2.SrgbClr.Value = "EEECE1";

            this._clrScheme.Accent1.SrgbClrSpecified = true;
            this._clrScheme.Accent1.SrgbClr.Value = "4F81BD";

            this._clrScheme.Accent2.SrgbClrSpecified = true;
            this._clrScheme.Accent2.SrgbClr.Value = "C0504D";

            this._clrScheme.Accent3.SrgbClrSpecified = true;
            this._clrScheme.Accent3.SrgbClr.Value = "9BBB59";

            this._clrScheme.Accent4.SrgbClrSpecified = true;
            this._clrScheme.Accent4.SrgbClr.Value = "8064A2";

            this._clrScheme.Accent5.SrgbClrSpecified = true;
            this._clrScheme.Accent5.SrgbClr.Value = "4BACC6";

            this._clrScheme.Accent6.SrgbClrSpecified = true;
            this._clrScheme.Accent6.SrgbClr.Value = "F79646";

            // Hlink and FolHlink close the list; like the accents they use sRGB values.
            this._clrScheme.Hlink.SrgbClrSpecified = true;
            this._clrScheme.Hlink.SrgbClr.Value = "0000FF";

            this._clrScheme.FolHlink.SrgbClrSpecified = true;
            this._clrScheme.FolHlink.SrgbClr.Value = "800080";
        }

        /// <summary>
        /// Fills the major and minor fonts with the same thirty script codes in the same order. The
        /// lists differ only in the Latin typeface and in the entries for Arab, Hebr, Khmr and
        /// Viet. Entries are only ever added, so the method is meant to run once, from the
        /// constructor; a second call would add every script again.
        /// </summary>
        private void CreateFontScheme()
        {
            this._fontScheme.MajorFont.Latin.Typeface = "Cambria";
            this._fontScheme.MajorFont.Ea.Typeface = "";
            this._fontScheme.MajorFont.Cs.Typeface = "";
            // Script holds a four-letter ISO 15924 script code, and Typeface the font to use for
            // that script.
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script ="Jpan", Typeface = "ＭＳ Ｐゴシック"});
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() {Script ="Hang", Typeface ="맑은 고딕" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() {Script ="Hans", Typeface ="宋体" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Hant", Typeface = "新細明體" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Arab", Typeface = "Times New Roman" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script ="Hebr", Typeface ="Times New Roman" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() {Script ="Thai", Typeface ="Tahoma" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() {Script ="Ethi", Typeface ="Nyala" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Beng", Typeface = "Vrinda" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Gujr", Typeface = "Shruti" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Khmr", Typeface = "MoolBoran" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Knda", Typeface = "Tunga" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Guru", Typeface = "Raavi" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Cans", Typeface = "Euphemia" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Cher", Typeface = "Plantagenet Cherokee" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Tibt", Typeface = "Microsoft Himalaya" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Thaa", Typeface = "MV Boli" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Deva", Typeface = "Mangal" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Telu", Typeface = "Gautami" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Taml", Typeface = "Latha" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Syrc", Typeface = "Estrangelo Edessa" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Orya", Typeface = "Kalinga" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Mlym", Typeface = "Kartika" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Laoo", Typeface = "DokChampa" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Sinh", Typeface = "Iskoola Pota" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Mong", Typeface = "Mongolian Baiti" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Viet", Typeface = "Times New Roman" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Uigh", Typeface = "Microsoft Uighur" });
            this._fontScheme.MajorFont.Font.Add(new FontSchemeProperties() { Script = "Geor", Typeface = "Sylfaen" });

            // Minor font: the same shape as the major font above, with the differences listed on
            // the method.
            this._fontScheme.MinorFont.Latin.Typeface = "Calibri";
            this._fontScheme.MinorFont.Ea.Typeface = "";
            this._fontScheme.MinorFont.Cs.Typeface = "";
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script ="Jpan", Typeface = "ＭＳ Ｐゴシック"});
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Hang", Typeface = "맑은 고딕" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Hans", Typeface = "宋体" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Hant", Typeface = "新細明體" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Arab", Typeface = "Arial" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Hebr", Typeface = "Arial" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() {Script ="Thai", Typeface ="Tahoma" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() {Script ="Ethi", Typeface ="Nyala" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Beng", Typeface = "Vrinda" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Gujr", Typeface = "Shruti" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Khmr", Typeface = "DaunPenh" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Knda", Typeface = "Tunga" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Guru", Typeface = "Raavi" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Cans", Typeface = "Euphemia" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Cher", Typeface = "Plantagenet Cherokee" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Tibt", Typeface = "Microsoft Himalaya" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Thaa", Typeface = "MV Boli" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Deva", Typeface = "Mangal" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Telu", Typeface = "Gautami" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Taml", Typeface = "Latha" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Syrc", Typeface = "Estrangelo Edessa" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Orya", Typeface = "Kalinga" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Mlym", Typeface = "Kartika" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Laoo", Typeface = "DokChampa" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Sinh", Typeface = "Iskoola Pota" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Mong", Typeface = "Mongolian Baiti" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Viet", Typeface = "Arial" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Uigh", Typeface = "Microsoft Uighur" });
            this._fontScheme.MinorFont.Font.Add(new FontSchemeProperties() { Script = "Geor", Typeface = "Sylfaen" });
        }

        #endregion // Private
    }

    /// <summary>
    /// Models the scene3d element: the camera and light rig are created in the constructor, written
    /// as child elements in the same namespace constant, and disposed together.
    /// </summary>
    [XmlRoot("scene3d", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema, IsNullable = false)]
    public class Scene3d : IDisposable
    {
        #region Private Constants

        #endregion // Private Constants

        #region Private Members

        /// <summary>
        /// Both children are owned by the scene and disposed with it.
        /// </summary>
        private bool _isDisposed = false;
        private Scene3dCamera _camera = null;
        private Scene3dLightRig _lightRig = null;

        #endregion // Private Members

        #region Public Members

        #endregion // Public Members

        #region Private Methods

        #endregion // Private Methods

        #region Protected Methods

        #endregion // Protected Methods

        #region Public Methods

        #endregion // Public Methods

        #region Constructor / Destructor

        /// <summary>
        /// Both children exist from construction, so Camera and LightRig can be configured without
        /// creating them first.
        /// </summary>
        public Scene3d()
        {
            this._camera = new Scene3dCamera();
            this._lightRig = new Scene3dLightRig();
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        [XmlElement("camera", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema)]
        public Scene3dCamera Camera
        {
            get
            {
                return this._camera;
            }
            set
            {
                this._camera = value;
            }
        }

        [XmlElement("lightRig", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXAMainSchema)]
        public Scene3dLightRig LightRig
        {
            get
            {
                return this._lightRig;
            }
            set
            {
                this._lightRig = value;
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

        /// <summary>
        /// Unlike ThemeElements.Dispose, the children are disposed without null checks, so Camera
        /// and LightRig must not be set to null before this runs; the flag makes repeat calls do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                this._camera.Dispose();
                this._lightRig.Dispose();
                GC.SuppressFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }
}
