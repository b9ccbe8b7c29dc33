/*
 * Assembles the workbook's styles part. It owns collections for number formats, fonts, fills,
 * borders, cell formats, differential formats, colours and more, and serializes them as one
 * styleSheet element. AddStyle walks every cell of every sheet and registers the cell's border,
 * fill, font and number format in the matching collections, getting back their indexes. It then
 * registers a combined cell format from those indexes and writes that format's index back to the
 * cell as StyleID. Conditional-formatting rules receive differential-format indexes the same way.
 * The collections only hold entries after AddStyle has run, so ToString reflects whatever was
 * added before it.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Borders;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyles;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyleXfs;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellXfs;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Colors;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.ExtLst;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.NumFmts;
  using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.TableStyles;

  [XmlRoot("styleSheet", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
  public class Styles : IDisposable
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Styles"/> class.
    /// </summary>
    public Styles()
    {
      // The main spreadsheetml namespace becomes the default prefix, and mc and x14ac are declared
      // so the Ignorable attribute can name x14ac.
      this._namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, "http://schemas.openxmlformats.org/spreadsheetml/2006/main"), new XmlQualifiedName("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006"), new XmlQualifiedName("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac") });

      // Every child collection is created here. The Specified checks and AddStyle dereference them
      // without null checks, so replacing one with null through a setter breaks both.
      this._fonts = new Fonts.Fonts();
      this._fills = new Fills.Fills();
      this._borders = new Borders.Borders();
      this._numFmts = new NumFmts.NumFmts();
      this._cellStyleXfs = new CellStyleXfs.CellStyleXfs();
      this._cellXfs = new CellXfs.CellXfs();
      this._cellStyles = new CellStyles.CellStyles();
      this._dxfs = new DXFS.DXFS();
      this._tableStyles = new TableStyles.TableStyles();
      this._colors = new Colors.Colors();
      this._extLst = new ExtLst.ExtLst();
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Always writes mc:Ignorable with the fixed _ignorable value; assignments are discarded.
    /// </summary>
    [XmlAttribute("Ignorable", Namespace = "http://schemas.openxmlformats.org/markup-compatibility/2006")]
    /// <summary>
    /// Gets or sets the ignorable.
    /// </summary>
    /// <value>
    /// The ignorable.
    /// </value>
    public string Ignorable
    {
      get
      {
        return this._ignorable;
      }
      set
      {
      }
    }

    [XmlElement("numFmts")]
    public NumFmts.NumFmts NumFmts
    {
      get
      {
        return this._numFmts;
      }
      set
      {
        this._numFmts = value;
      }
    }

    [XmlIgnore]
    public bool NumFmtsSpecified
    {
      // Leaves the numFmts element out of the XML when no custom number format was added.
      get
      {
        return (this._numFmts.Count > 0);
      }
      set
      {
      }
    }

    [XmlElement("fonts")]
    public Fonts.Fonts Fonts
    {
      get
      {
        return this._fonts;
      }
      set
      {
        this._fonts = value;
      }
    }

    [XmlElement("fills")]
    public Fills.Fills Fills
    {
      get
      {
        return this._fills;
      }
      set
      {
        this._fills = value;
      }
    }

    [XmlElement("borders")]
    public Borders.Borders Borders
    {
      get
      {
        return this._borders;
      }
      set
      {
        this._borders = value;
      }
    }

    [XmlElement("cellStyleXfs")]
    public CellStyleXfs.CellStyleXfs CellStyleXfs
    {
      get
      {
        return this._cellStyleXfs;
      }
      set
      {
        this._cellStyleXfs = value;
      }
    }

    [XmlElement("cellXfs")]
    public CellXfs.CellXfs CellXfs
    {
      get
      {
        return this._cellXfs;
      }
      set
      {
        this._cellXfs = value;
      }
    }

    [XmlElement("cellStyles")]
    public CellStyles.CellStyles CellStyles
    {
      get
      {
        return this._cellStyles;
      }
      set
      {
        this._cellStyles = value;
      }
    }

    [XmlElement("dxfs")]
    public DXFS.DXFS DXFS
    {
      get
      {
        return this._dxfs;
      }
      set
      {
        this._dxfs = value;
      }
    }

    [XmlElement("tableStyles")]
    public TableStyles.TableStyles TableStyles
    {
      get
      {
        return this._tableStyles;
      }
      set
      {
        this._tableStyles = value;
      }
    }

    [XmlIgnore]
    public bool ColorsSpecified
    {
      // Writes the colors element only when at least one most-recently-used colour was registered,
      // as AddColors does at the start of AddStyle.
      get
      {
        return (this._colors.MRUColors.Color.Count > 0);
      }
      set
      {
      }
    }

    [XmlElement("colors")]
    public Colors.Colors Colors
    {
      get
      {
        return this._colors;
      }
      set
      {
        this._colors = value;
      }
    }

    [XmlElement("extLst")]
    public ExtLst.ExtLst ExtLst
    {
      get
      {
        return this._extLst;
      }
      set
      {
        this._extLst = value;
      }
    }
    #endregion Properties

    #region Internal Methods

    /// <summary>
    /// Adds the style.
    /// </summary>
    /// <param name="Spread">The spread object with informations to be set within Worksheet's.</param>
    internal void AddStyle(ElriRex Spread)
    {
      // The four indexes start at -1 and are reset to -1 after each cell. A cell without a number
      // format therefore passes -1 to AddCellXfs instead of the previous cell's id.
      int borderID = -1;
      int fillID = -1;
      int fontID = -1;
      int numFmtId = -1;
      // Carries the candidate id for custom number formats across all cells and sheets, starting
      // at 180. AddNumFmt receives it as the suggestion and returns the id it used, and the
      // tracker only moves up. Example: if AddNumFmt returns 185, newNumFmtID becomes 185 and
      // later calls get 185. A later return of 170 leaves it at 185.
      int newNumFmtID = 180;

      try
      {
        // Colours from the whole spreadsheet model are registered once, before the cell walk.
        this._colors.AddColors(Spread.GetAllColorsInRGB());

        for (int i = 0; i < Spread.Spreadsheets.Count; i++)
        {
          for (int j = 0; j < Spread.Spreadsheets[i].Rows.Count; j++)
          {
            for (int k = 0; k < Spread.Spreadsheets[i].Rows[j].Cells.Count; k++)
            {
              borderID = this._borders.AddBorder(Spread.Spreadsheets[i].Rows[j].Cells[k].Borders);
              fillID = this._fills.AddFill(Spread.Spreadsheets[i].Rows[j].Cells[k].Interior);
              fontID = this._fonts.AddFont(Spread.Spreadsheets[i].Rows[j].Cells[k].Font);

              if (!string.IsNullOrEmpty(Spread.Spreadsheets[i].Rows[j].Cells[k].NumberFormat))
              {
                numFmtId = this._numFmts.AddNumFmt(Spread.Spreadsheets[i].Rows[j].Cells[k].NumberFormat, newNumFmtID);
                if (newNumFmtID < numFmtId)
                {
                  newNumFmtID = numFmtId;
                }
              }

              // The checks narrow from sheet to row to cell, so a cell's rules are examined only
              // when its sheet and row also report conditional formatting.
              if (Spread.Spreadsheets[i].HasConditionalFormulaFormatting)
              {
                if (Spread.Spreadsheets[i].Rows[j].HasConditionalFormulaFormatting)
                {
                  if (Spread.Spreadsheets[i].Rows[j].Cells[k].HasConditionalFormulaFormatting)
                  {
                    if ((this.NumFmts != null) && (newNumFmtID == -1))
                    {
                      if (this.NumFmts.Count > 0)
                      {
                        newNumFmtID = this.NumFmts.NumFmt.Max(item => item.NumFmtId);
                        newNumFmtID += 300;
                      }
                    }

                    if (Spread.Spreadsheets[i].Rows[j].Cells[k].ConditionalFormulaFormating.Count > 0)
                    {
                      for (int l = 0; l < Spread.Spreadsheets[i].Rows[j].Cells[k].ConditionalFormulaFormating.Count; l++)
                      {
                        // Each rule's StyleID is set to the differential-format index AddDXF
                        // returns. The sheet, row and cell positions go along, and newNumFmtID is
                        // passed by reference, so number formats registered for rules share the
                        // same id sequence as cell formats.
                        Spread.Spreadsheets[i].Rows[j].Cells[k].ConditionalFormulaFormating[l].StyleID = this._dxfs.AddDXF(i, j, k, Spread.Spreadsheets[i].Rows[j].Cells[k].ConditionalFormulaFormating[l], ref newNumFmtID);
                      }
                    }
                  }
                }
              }

              // The cell format combines the gathered border, fill, font and number-format indexes
              // with the cell's horizontal and vertical alignment. The index AddCellXfs returns
              // becomes the cell's StyleID.
              Spread.Spreadsheets[i].Rows[j].Cells[k].StyleID = this._cellXfs.AddCellXfs(borderID, fillID, fontID, numFmtId, Spread.Spreadsheets[i].Rows[j].Cells[k].HorizontalAlignment, Spread.Spreadsheets[i].Rows[j].Cells[k].VerticalAlignment);

              borderID = -1;
              fillID = -1;
              fontID = -1;
              numFmtId = -1;
            }
          }
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    #endregion Internal Methods

    #region Public Methods

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      // Disposes each child collection that is not null, then suppresses finalization and sets the
      // flag, so repeat calls do nothing.
      if (!this._isDisposed)
      {
        if (this._fonts != null)
        {
          this._fonts.Dispose();
        }

        if (this._fills != null)
        {
          this._fills.Dispose();
        }

        if (this._borders != null)
        {
          this._borders.Dispose();
        }

        if (this._numFmts != null)
        {
          this._numFmts.Dispose();
        }

        if (this._cellStyleXfs != null)
        {
          this._cellStyleXfs.Dispose();
        }

        if (this._cellXfs != null)
        {
          this._cellXfs.Dispose();
        }

        if (this._cellStyles != null)
        {
          this._cellStyles.Dispose();
        }

        if (this._dxfs != null)
        {
          this._dxfs.Dispose();
        }

        if (this._colors != null)
        {
          this._colors.Dispose();
        }

        if (this._extLst != null)
        {
          this._extLst.Dispose();
        }

        GC.SuppressFinalize(this);
        this._isDisposed = true;
      }
    }
    #endregion Public Methods
    #region Overrides

    public override string ToString()
    {
      return this.ToXml();
    }

    #endregion Overrides

    #region Private Methods

    private string ToXml()
    {
      string result = null;
      MemoryStream ms = null;
      XmlSerializer xs = null;

      xs = new XmlSerializer(this.GetType());
      ms = new MemoryStream();

      // Every Specified property is evaluated during this call, so whether numFmts and colors
      // appear depends on the counts at serialization time.
      xs.Serialize(ms, this, this._namespaces);

      result = Encoding.UTF8.GetString(ms.ToArray());

      return result;
    }

    #endregion Private Methods
    #region Fields

    private bool _isDisposed = false;
    private XmlSerializerNamespaces _namespaces = null;

    /// <summary>
    /// Names the x14ac prefix declared in the constructor; changing one requires changing the
    /// other.
    /// </summary>
    private string _ignorable = "x14ac";

    [XmlIgnore]
    public bool IsDisposed
    {
      get
      {
        return this._isDisposed;
      }
    }

    private Fonts.Fonts _fonts = null;
    private Fills.Fills _fills = null;
    private Borders.Borders _borders = null;
    private NumFmts.NumFmts _numFmts = null;
    private CellStyleXfs.CellStyleXfs _cellStyleXfs = null;
    private CellXfs.CellXfs _cellXfs = null;
    private CellStyles.CellStyles _cellStyles = null;
    private DXFS.DXFS _dxfs = null;
    private TableStyles.TableStyles _tableStyles = null;
    private Colors.Colors _colors = null;
    private ExtLst.ExtLst _extLst = null;
    #endregion Fields
  }
}
