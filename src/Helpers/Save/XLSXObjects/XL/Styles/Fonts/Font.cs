/*
 * Describes one font entry of the styles part for XmlSerializer and compares fonts so duplicates
 * can be detected. Bold, italic, underline and strike are written as empty b, i, u and strike
 * elements. Each appears only when its paired Specified flag is true, because XmlSerializer
 * consults a public bool named after the property plus "Specified". Size, colour and name come
 * from FontProperties objects created in the constructor. vertAlign is emitted only when subscript
 * or superscript is set.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts
{
  using System;
  using System.Xml.Serialization;

  public class Font : IDisposable
  {
    #region Constructors

    /// <summary>
    /// Defaults are size 10, colour FF000000 and name Arial. vertAlign starts with no value and is
    /// filled in only when its getter runs.
    /// </summary>
    public Font()
    {
      this._size = new FontProperties
      {
        Value = "10"
      };

      this._color = new FontProperties
      {
        Color = "FF000000"
      };

      this._name = new FontProperties
      {
        Value = "Arial"
      };

      this._vertAlign = new FontProperties();
    }

    #endregion Constructors

    #region Properties

    [XmlIgnore()]
    public bool BoldSpecified
    {
      get
      {
        return this._boldSpecified;
      }
      set
      {
        this._boldSpecified = value;
      }
    }

    /// <summary>
    /// The getter returns an empty string, so when BoldSpecified is true the output is an empty b
    /// element. Italic, Underline and Strike follow the same pattern, and all four setters ignore
    /// input.
    /// </summary>
    [XmlElement("b")]
    public string Bold
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [XmlIgnore()]
    public bool ItalicSpecified
    {
      get
      {
        return this._italicSpecified;
      }
      set
      {
        this._italicSpecified = value;
      }
    }

    [XmlElement("i")]
    public string Italic
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [XmlIgnore()]
    public bool UnderlineSpecified
    {
      get
      {
        return this._underlineSpecified;
      }
      set
      {
        this._underlineSpecified = value;
      }
    }

    [XmlElement("u")]
    public string Underline
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [XmlIgnore()]
    public bool StrikeSpecified
    {
      get
      {
        return this._strikeSpecified;
      }
      set
      {
        this._strikeSpecified = value;
      }
    }

    [XmlElement("strike")]
    public string Strike
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [XmlElement("sz")]
    public FontProperties Size
    {
      get
      {
        return this._size;
      }
      set
      {
        this._size = value;
      }
    }

    [XmlElement("color")]
    public FontProperties Color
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

    [XmlElement("name")]
    public FontProperties Name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    [XmlIgnore()]
    public bool Subscript
    {
      get
      {
        return this._subscript;
      }
      set
      {
        this._subscript = value;
      }
    }

    [XmlIgnore()]
    public bool Superscript
    {
      get
      {
        return this._superscript;
      }
      set
      {
        this._superscript = value;
      }
    }

    /// <summary>
    /// Derived from the two flags, so vertAlign is written only when subscript or superscript is
    /// true. Assigning this property has no effect.
    /// </summary>
    [XmlIgnore()]
    public bool VertAlignSpecified
    {
      get
      {
        bool result = false;

        if (this._subscript || this._superscript)
        {
          result = true;
        }

        return result;
      }
      set
      {
      }
    }

    [XmlElement("vertAlign")]
    public FontProperties VertAlign
    {
      get
      {
        // When both flags are true, superscript wins because it is checked second. The chosen text
        // is stored into the shared _vertAlign object each time the getter is read.
        if (this._subscript)
        {
          this._vertAlign.Value = "subscript";
        }

        if (this._superscript)
        {
          this._vertAlign.Value = "superscript";
        }

        return this._vertAlign;
      }
      set
      {
      }
    }
    #endregion Properties

    #region Internal Methods

    /// <summary>
    /// Starts from true and clears result at the first difference; the "&amp;&amp; result" guards
    /// then skip every later check. Formatting flags are compared first, then size, colour and
    /// name. For those three, the values are compared whenever the Specified flags agree, including
    /// when both are unspecified. Example: two fonts identical except colour FF000000 versus
    /// FFFF0000 compare false. A null OtherFont raises an exception, which is rethrown.
    /// </summary>
    internal bool Equals(Font OtherFont)
    {
      bool result = true;

      try
      {
        if (this._boldSpecified != OtherFont.BoldSpecified && result)
        {
          result = false;
        }

        if (this._italicSpecified != OtherFont.ItalicSpecified && result)
        {
          result = false;
        }

        if (this._underlineSpecified != OtherFont.UnderlineSpecified && result)
        {
          result = false;
        }

        if (this._strikeSpecified != OtherFont.StrikeSpecified && result)
        {
          result = false;
        }

        if (this._subscript != OtherFont.Subscript && result)
        {
          result = false;
        }

        if (this._superscript != OtherFont.Superscript && result)
        {
          result = false;
        }

        // String values are compared with ordinal equality, so "10" and "10.0" count as different
        // sizes.
        if (this._size.ValueSpecified != OtherFont.Size.ValueSpecified && result)
        {
          result = false;
        }
        else
        {
          if (this._size.Value != OtherFont.Size.Value && result)
          {
            result = false;
          }
        }

        if (this._color.ColorSpecified != OtherFont.Color.ColorSpecified && result)
        {
          result = false;
        }
        else
        {
          if (this._color.Color != OtherFont.Color.Color && result)
          {
            result = false;
          }
        }

        if (this._name.ValueSpecified != OtherFont.Name.ValueSpecified && result)
        {
          result = false;
        }
        else
        {
          if (this._name.Value != OtherFont.Name.Value && result)
          {
            result = false;
          }
        }
      }
      catch (Exception ex)
      {
        result = false;

        throw ex;
      }

      return result;
    }

    #endregion Internal Methods

    #region Public Methods

    /// <summary>
    /// Disposes the four FontProperties objects this font owns before flagging itself. A second
    /// call does nothing.
    /// </summary>
    public void Dispose()
    {
      if (!this._isDisposed)
      {
        this._size.Dispose();
        this._color.Dispose();
        this._name.Dispose();
        this._vertAlign.Dispose();

        GC.ReRegisterForFinalize(this);
        this._isDisposed = true;
      }
    }
    #endregion Public Methods
    #region Fields

    private bool _isDisposed = false;
    private bool _boldSpecified = false;
    private bool _italicSpecified = false;
    private bool _underlineSpecified = false;
    private bool _strikeSpecified = false;
    /// <summary>
    /// Plain flags; VertAlign and VertAlignSpecified derive their output from them at serialization
    /// time.
    /// </summary>
    private bool _subscript = false;
    private bool _superscript = false;
    private FontProperties _size = null;
    private FontProperties _color = null;
    private FontProperties _name = null;
    private FontProperties _vertAlign = null;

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
