/*
 * Carries the two integer values that XmlSerializer writes as the ang and scaled attributes of
 * this object's element, each keeping its fixed default until its setter is called. IsDisposed is
 * left out of the XML.
 */
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{

    public class FmtSchemeGradFillLstLin : System.IDisposable
    {
        #region Private

        private bool _isDisposed = false;
        private int _ang = 16200000;
        private int _scaled = 1;

        #endregion

        [XmlAttribute(@"ang")]
        public int Ang
        {
            get { return _ang; }

            set { _ang = value; }
        }

        [XmlAttribute(@"scaled")]
        public int Scaled
        {
            get { return _scaled; }

            set { _scaled = value; }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return this._isDisposed; }
        }

        public void Dispose()
        {
            // Only the first call changes anything; the flag then stays set for good.
            if (!this._isDisposed)
            {
                System.GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
