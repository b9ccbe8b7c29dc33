/*
 * Holds the theme format scheme's solid and gradient fills in two lists. XmlSerializer writes each
 * list as repeated solidFill and gradFill elements in the DrawingML main namespace, with no
 * wrapper element around either list. The constructor starts both lists empty so fills can be
 * added at once. Dispose walks each list, disposing every fill, before marking this object
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Fill Style List. The solid and gradient fills of the theme's format scheme.
    /// </summary>
    public class FillStyleLst : IDisposable
    {
        private bool _isDisposed = false;
        private List<FmtSchemeSolidFill> _solidFill = null;
        private List<FmtSchemeGradFill> _gradFill = null;

        //methods
        public FillStyleLst()
        {
            _solidFill = new List<FmtSchemeSolidFill>();
            _gradFill = new List<FmtSchemeGradFill>();
        }

        /// <summary>
        /// Solid fills.
        /// </summary>
        [XmlElement("solidFill", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<FmtSchemeSolidFill> SolidFill
        {
            get { return _solidFill; }
            set { _solidFill = value; }
        }

        /// <summary>
        /// Gradient fills.
        /// </summary>
        [XmlElement("gradFill", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<FmtSchemeGradFill> GradFill
        {
            get { return _gradFill; }
            set { _gradFill = value; }
        }

        /// <summary>
        /// Excluded from serialization so the disposed state never shows up in the written XML.
        /// </summary>
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
   
        public void Dispose()
        {
            // Both lists are iterated without a null check, so a list set to null through its
            // setter must be replaced before Dispose runs; a second call skips everything.
            if (!_isDisposed)
            {
                // Clean up any inner objects, here
                foreach (FmtSchemeSolidFill solidFill in _solidFill)
                {
                    solidFill.Dispose();
                }

                foreach (FmtSchemeGradFill gradFill in _gradFill)
                {
                    gradFill.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
