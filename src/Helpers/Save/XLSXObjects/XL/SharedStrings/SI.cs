/*
 * Represents one shared-string entry: XmlSerializer writes its text as a single t child element,
 * and omits that element while the text is null.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.SharedStrings
{
  public class SI : IDisposable
  {
    #region Properties

    /// <summary>
    /// Text.
    /// </summary>
    [XmlElement("t")]
    public string T
    {
      get
      {
        return this._t;
      }
      set
      {
        this._t = value;
      }
    }

    #endregion Properties

    #region Public Methods

    public void Dispose()
    {
      if (!this._isDisposed)
      {
        GC.ReRegisterForFinalize(this);
        this._isDisposed = true;
      }
    }

    #endregion Public Methods

    #region Fields

    /// <summary>
    /// Marked XmlIgnore, so the disposal flag never appears in the serialized entry.
    /// </summary>
    [XmlIgnore()]
    public bool IsDisposed
    {
      get
      {
        return this._isDisposed;
      }
    }

    private bool _isDisposed = false;
    private string _t = null;

    #endregion Fields
  }
}
