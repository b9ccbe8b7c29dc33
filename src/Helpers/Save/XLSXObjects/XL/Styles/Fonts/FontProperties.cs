namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// A font child element (sz, name, color, vertAlign, rFont) carrying a "val" and/or an "rgb"
  /// attribute; each is written only while its value is not null.
  /// </summary>
  public class FontProperties : IDisposable
  {
    #region Properties

    /// <summary>
    /// Follows the value, so val is left out while Value is null; the empty setter ignores input.
    /// </summary>
    [XmlIgnore()]
    public bool ValueSpecified
    {
      get
      {
        return (this._value != null);
      }
      set
      {
      }
    }

    [XmlAttribute("val")]
    public string Value
    {
      get
      {
        return this._value;
      }
      set
      {
        this._value = value;
      }
    }

    /// <summary>
    /// Follows the colour, so rgb is left out while Color is null; the empty setter ignores input.
    /// </summary>
    [XmlIgnore()]
    public bool ColorSpecified
    {
      get
      {
        return (this._color != null);
      }
      set
      {
      }
    }

    [XmlAttribute("rgb")]
    public string Color
    {
      get
      {
        return this._color;
      }
      set
      {
        this._color = value;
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
    private string _value = null;
    private string _color = null;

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
