using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.App
{
    /// <summary>
    /// Holder of a single docProps vector, used for both HeadingPairs and TitlesOfParts.
    /// </summary>
    public class Pairs : IDisposable
    {
        #region Class Level Declarations ...
        private bool _isDisposed = false;
        private Vector _vector = null;
        #endregion

        #region Constructors
        public Pairs()
        {
            // The vector always exists, so App can set its base type and fill it right away.
            _vector = new Vector();
        }
        #endregion
        #region Public Properties ...
        [XmlElement("vector", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")]
        public Vector Vector
        {
            get { return _vector; }
            set { _vector = value; }
        }
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        #endregion
        #region Public Methods ...
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_vector != null)
                {
                    _vector.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
    }
}
