using System;
using System.Globalization;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    /// <summary>
    /// One comment box, written as a VML shape of type _x0000_t202 (the shapetype BoxAllocation
    /// writes). Its id, place and size are written in the id and style attributes, and its cell in
    /// the x:ClientData child.
    /// </summary>
    [XmlRoot("shape", Namespace = "urn:schemas-microsoft-com:vml", IsNullable = false)]
    public class BoxAllocationShape : IDisposable
    {
        private bool _isDisposed = false;
        private int _compositeID = 0;
        private string _type = "#_x0000_t202";
        private decimal _marginLeft = 0M;
        private decimal _marginTop = 0M;
        private decimal _width = 108.00M;
        private decimal _height = 59.25M;
        private int _zIndex = 0;
        private string _fillcolor = "#ffffe1";
        private string _insetmode = "auto";
        private BoxAllocationShapeFill _fill = null;
        private BoxAllocationShapePath _path = null;
        private BoxAllocationShapeTextbox _textbox = null;
        private BoxAllocationShapeClientData _clientData = null;

        /// <summary>
        /// All children are created here, so callers can set ClientData.Row and Column directly,
        /// and Dispose calls each of them without a null check.
        /// </summary>
        public BoxAllocationShape()
        {
            _fill = new BoxAllocationShapeFill();
            _path = new BoxAllocationShapePath();
            _textbox = new BoxAllocationShapeTextbox();
            _clientData = new BoxAllocationShapeClientData();
        }

        /// <summary>
        /// The shape number; it is written as the id attribute "_x0000_s" followed by the number.
        /// </summary>
        [XmlIgnore]
        public int CompositeID
        {
            get
            {
                return _compositeID;
            }
            set
            {
                _compositeID = value;
            }
        }

        /// <summary>
        /// Built from CompositeID on every read. Assigned values are ignored.
        /// </summary>
        [XmlAttribute("id")]
        public string Id
        {
            get
            {
                return string.Format("_x0000_s{0}", _compositeID);
            }
            set
            {
            }
        }

        [XmlAttribute("type")]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Margins, width and height are in points. They are written only through Style.
        /// </summary>
        [XmlIgnore]
        public decimal MarginLeft
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                _marginLeft = value;
            }
        }

        [XmlIgnore]
        public decimal MarginTop
        {
            get
            {
                return _marginTop;
            }
            set
            {
                _marginTop = value;
            }
        }

        [XmlIgnore]
        public decimal Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        [XmlIgnore]
        public decimal Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        [XmlIgnore]
        public int ZIndex
        {
            get
            {
                return _zIndex;
            }
            set
            {
                _zIndex = value;
            }
        }

        /// <summary>
        /// Built on every read from the margins, size and z-index, with invariant number formatting
        /// so the decimal separator is always a dot. The box is hidden until its cell is hovered.
        /// Assigned values are ignored.
        /// </summary>
        [XmlAttribute("style")]
        public string Style
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "position:absolute;margin-left:{0}pt;margin-top:{1}pt;width:{2}pt;height:{3}pt;z-index:{4};visibility:hidden",
                    _marginLeft, _marginTop, _width, _height, _zIndex);
            }
            set
            {
            }
        }

        [XmlAttribute("fillcolor")]
        public string Fillcolor
        {
            get
            {
                return _fillcolor;
            }
            set
            {
                _fillcolor = value;
            }
        }

        [XmlAttribute("insetmode", Namespace = "urn:schemas-microsoft-com:office:office")]
        public string Insetmode
        {
            get
            {
                return _insetmode;
            }
            set
            {
                _insetmode = value;
            }
        }

        [XmlElement("fill", Namespace = "urn:schemas-microsoft-com:vml")]
        public BoxAllocationShapeFill Fill
        {
            get
            {
                return _fill;
            }
            set
            {
                _fill = value;
            }
        }

        [XmlElement("path", Namespace = "urn:schemas-microsoft-com:vml")]
        public BoxAllocationShapePath Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        [XmlElement("textbox", Namespace = "urn:schemas-microsoft-com:vml")]
        public BoxAllocationShapeTextbox Textbox
        {
            get
            {
                return _textbox;
            }
            set
            {
                _textbox = value;
            }
        }

        [XmlElement("ClientData", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public BoxAllocationShapeClientData ClientData
        {
            get
            {
                return _clientData;
            }
            set
            {
                _clientData = value;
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
                _fill.Dispose();
                _path.Dispose();
                _textbox.Dispose();
                _clientData.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
