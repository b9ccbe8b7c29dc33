/*
 * Describes a VML fill element, serialized as the fill root in the VML namespace, whose only
 * serialized value is the color2 attribute; disposal only sets a flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    [System.Xml.Serialization.XmlRoot("fill", Namespace = "urn:schemas-microsoft-com:vml", IsNullable = false)]
    public class BoxAllocationShapeFill : IDisposable
    {
        private bool _isDisposed = false;
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }

        /// <summary>
        /// Written unchanged unless the setter is called, so each fill carries this colour by
        /// default.
        /// </summary>
        private string _color2 = "#ffffe1";
        [XmlAttribute("color2")]
        public string Color2 { get { return _color2; } set { _color2 = value; } }

        #region IDisposable Methods

        public void Dispose()
        {
            if (_isDisposed == false)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

    }
}
