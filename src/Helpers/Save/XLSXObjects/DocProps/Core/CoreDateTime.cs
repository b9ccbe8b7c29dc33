/*
 * Holds one DateTime and presents it to XmlSerializer as an xsi:type attribute plus element text,
 * while code reads and sets the raw value through Value_DT. Type and Value are output only: their
 * setters discard what is assigned, so the output always comes from the private fields.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.Core
{
  public class CoreDateTime : IDisposable
  {
    #region Properties

    [XmlAttribute("type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
    public string Type
    {
      get
      {
        return this._type;
      }
      set
      {
      }
    }

    [XmlText()]
    public string Value
    {
      get
      {
        // Formats the stored value as the date, a literal T, the 24-hour time with seconds, and a
        // literal Z. Fractional seconds are dropped, and the same value fills both placeholders.
        return string.Format("{0:yyyy-MM-dd}T{1:HH:mm:ss}Z", this._value, this._value);
      }
      set
      {
      }
    }

    [XmlIgnore()]
    public DateTime Value_DT
    {
      get
      {
        return _value;
      }
      set
      {
        this._value = value;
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

    private bool _isDisposed = false;
    private string _type = "dcterms:W3CDTF";
    private DateTime _value = Convert.ToDateTime("1900-01-01 00:00:00");

    [XmlIgnore()]
    public bool IsDisposed
    {
      get
      {
        return this._isDisposed;
      }
    }
    #endregion Fields
  }
}
