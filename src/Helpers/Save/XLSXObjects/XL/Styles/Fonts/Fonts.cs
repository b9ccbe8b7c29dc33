namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// The list written as the styles font collection. AddFont returns indexes into it, and after
  /// construction index 0 holds the default font (Arial, 10, black).
  /// </summary>
  public class Fonts : IDisposable
  {
    #region Constructors

    public Fonts()
    {
      this._font = new List<Font>();
      this._font.Add(new Font());
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Count mirrors the list length, default font included; the empty setter only lets
    /// XmlSerializer write it.
    /// </summary>
    [XmlAttribute("count")]
    public int Count
    {
      get
      {
        return this._font.Count;
      }
      set
      {
      }
    }

    [XmlElement("font")]
    public List<Font> Font
    {
      get
      {
        return this._font;
      }
      set
      {
        this._font = value;
      }
    }

    #endregion Properties

    #region Internal Methods

    /// <summary>
    /// Returns the index of a stored font equal to the cell font, and adds one only when none is
    /// stored. The colour is written as opaque ARGB hex, "FF" then R, G and B; an empty name keeps
    /// the default "Arial".
    /// </summary>
    internal int AddFont(Spreadsheet.Font font)
    {
      int result = -1;
      Font newFont = null;

      try
      {
        newFont = new Font();
        newFont.BoldSpecified = font.Bold;
        newFont.ItalicSpecified = font.Italic;
        newFont.UnderlineSpecified = font.Underline;
        newFont.StrikeSpecified = font.Strikethrough;
        newFont.Subscript = font.Subscript;
        newFont.Superscript = font.Superscript;
        newFont.Size.Value = font.Size.ToString();
        newFont.Color.Color = "FF" +
            font.Color.R.ToString("X2") +
            font.Color.G.ToString("X2") +
            font.Color.B.ToString("X2");

        if (!string.IsNullOrEmpty(font.Name))
        {
          newFont.Name.Value = font.Name;
        }

        result = this._font.FindIndex(item => item.Equals(newFont));

        if (result < 0)
        {
          this._font.Add(newFont);
          result = this._font.Count - 1;
        }
        else
        {
          newFont.Dispose();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }

      return result;
    }

    #endregion Internal Methods

    #region Public Methods

    public void Dispose()
    {
      if (!this._isDisposed)
      {
        if (this._font != null)
        {
          foreach (Font item in this._font)
          {
            item.Dispose();
          }
        }

        GC.ReRegisterForFinalize(this);
        this._isDisposed = true;
      }
    }
    #endregion Public Methods
    #region Fields

    private bool _isDisposed = false;
    private List<Font> _font = null;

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
