/*
 * Carries a worksheet's default row height and descent, which XmlSerializer writes as two
 * attributes of the element this object is serialized into, with dyDescent placed in the x14ac
 * namespace.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
  public class SheetFormatPr : IDisposable
  {
    #region Properties

    [XmlAttribute("defaultRowHeight")]
    public int DefaultRowHeight
    {
      get
      {
        return this._defaultRowHeight;
      }
      set
      {
        this._defaultRowHeight = value;
      }
    }

    [XmlAttribute("dyDescent", Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac")]
    public decimal DyDescent
    {
      get
      {
        return this._dyDescent;
      }
      set
      {
        this._dyDescent = value;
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
    /// <summary>
    /// Defaults are a row height of 15 and a dyDescent of 0.25. The row height is an int, so only
    /// whole numbers can be written.
    /// </summary>
    private int _defaultRowHeight = 15;
    private decimal _dyDescent = 0.25M;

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
