/*
 * Builds the spreadsheet drawing part that anchors pictures to cell ranges, and renders it as XML.
 * AddImages turns one sheet image into a two-cell anchor and appends it unless an equal anchor is
 * already present. ToString serializes the anchor list and then runs a DOM post-pass: it removes
 * an a14 declaration from the root, rewrites some picture subtrees, and prepends a fixed
 * declaration. Dispose disposes every collected anchor before flagging itself.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;

  [XmlRoot("wsDr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
  public class WSDr : IDisposable
  {
    #region Constructors

    public WSDr()
    {
      // Declares the xdr, a and a14 prefixes for serialization. SpecialTreatment later removes the
      // root attribute whose name contains :a14.
      this._namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing"), new XmlQualifiedName("a", "http://schemas.openxmlformats.org/drawingml/2006/main"), new XmlQualifiedName("a14", "http://schemas.microsoft.com/office/drawing/2010/main") });
      this._twoCellAnchor = new List<TwoCellAnchor>();
    }
    #endregion Constructors

    #region Properties

    [XmlElement("twoCellAnchor", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    /// <summary>
    /// Gets or sets the two cell anchors.
    /// </summary>
    /// <value>
    /// The two cell anchors.
    /// </value>
    public List<TwoCellAnchor> TwoCellAnchor
    {
      get
      {
        return this._twoCellAnchor;
      }
      set
      {
        this._twoCellAnchor = value;
      }
    }

    #endregion Properties

    #region Internal Methods

    /// <summary>
    /// Copies the start and end cell positions with their offsets, the picture id and name, and the
    /// relationship id into a fresh anchor. The chained assignments rely on a new TwoCellAnchor
    /// already holding From, To and Pic with their nested parts.
    /// </summary>
    internal void AddImages(MireRex.Library.Spread.Spreadsheet.SheetImage Image)
    {
      TwoCellAnchor newImage = null;

      try
      {
        newImage = new TwoCellAnchor();

        newImage.From.Col = Image.StartColumnPosition;
        newImage.From.ColOff = Image.StartColumnOff;
        newImage.From.Row = Image.StartRowPosition;
        newImage.From.RowOff = Image.StartRowOff;
        newImage.To.Col = Image.EndColumnPosition;
        newImage.To.ColOff = Image.EndColumnOff;
        newImage.To.Row = Image.EndRowPosition;
        newImage.To.RowOff = Image.EndRowOff;

        newImage.Pic.NvPicPr.CNvPr.Id = Image.ID;
        newImage.Pic.NvPicPr.CNvPr.Name = Image.Name;
        newImage.Pic.BlipFill.Blip.Embed = Image.RID;

        // Duplicates are found by calling each existing anchor's Equals with the new one. Adding
        // an equal image twice therefore keeps only the first anchor.
        if (!this._twoCellAnchor.Exists(delegate(TwoCellAnchor item) { return item.Equals(newImage); }))
        {
          this._twoCellAnchor.Add(newImage);
        }
        else
        {
          GC.ReRegisterForFinalize(newImage);
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    #endregion Internal Methods

    #region Public Methods

    public void Dispose()
    {
      if (!this._isDisposed)
      {
        if (this._twoCellAnchor.Count > 0)
        {
          foreach (TwoCellAnchor tca in this._twoCellAnchor)
          {
            tca.Dispose();
          }
        }

        GC.ReRegisterForFinalize(this);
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

      xs.Serialize(ms, this, this._namespaces);

      result = Encoding.UTF8.GetString(ms.ToArray());

      // The post-pass rewrites result in place, so the string returned is the DOM-rebuilt text,
      // not the raw serializer output.
      this.SpecialTreatment(ref result);

      return result;
    }

    /// <summary>
    /// Parses the serialized text, removes the first root attribute whose qualified name contains
    /// :a14, and walks the whole tree with the recursive overload. It then replaces Value with the
    /// root's OuterXml behind a hard-coded UTF-8, standalone declaration, which discards the
    /// serializer's own declaration.
    /// </summary>
    private void SpecialTreatment(ref string Value)
    {
      int i = -1;
      int j = 0;
      XmlDocument doc = new XmlDocument();
      XmlNode root = null;

      doc.LoadXml(Value);
      root = doc.DocumentElement;

      // The loop ends at the first match because i no longer equals -1, so at most one attribute
      // is removed.
      while ((j < root.Attributes.Count) && (i == -1))
      {
        if (root.Attributes[j].Name.Contains(":a14"))
        {
          i = j;
        }

        j++;
      }

      if (i > -1)
      {
        root.Attributes.RemoveAt(i);
      }

      this.SpecialTreatment(null, root);

      Value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + root.OuterXml;

      GC.ReRegisterForFinalize(doc);
      GC.ReRegisterForFinalize(root);
    }

    /// <summary>
    /// Depth-first walk starting at the root. When a parent P contains a:useLocalDpi whose first
    /// child is C, P's whole content is replaced by C's markup, dropping the useLocalDpi wrapper
    /// and any other children of P.
    /// </summary>
    private void SpecialTreatment(XmlNode Parent, XmlNode Node)
    {
      if ((Node.Name == "a:useLocalDpi") && (Parent != null))
      {
        Parent.InnerXml = Node.FirstChild.OuterXml;
      }

      // For xdr:blipFill, only its first child is handed on. The rewrite below happens only when
      // that child is xdr:blip.
      if ((Node.Name == "xdr:blipFill") && (Parent != null))
      {
        this.BlipFillSpecialTreatment(Node, Node.FirstChild);
      }

      if (Node.HasChildNodes)
      {
        // Children are read by index with Count reread on each pass, so a rewrite of this node's
        // InnerXml during the loop is seen by the following iterations.
        for (int i = 0; i < Node.ChildNodes.Count; i++)
        {
          this.SpecialTreatment(Node, Node.ChildNodes[i]);
        }
      }
    }

    /// <summary>
    /// Finds the first a:stretch among the blipFill's children. If there is one, it replaces the
    /// blipFill's entire content with the blip's first child followed by that stretch. Example:
    /// children [xdr:blip holding X, other, a:stretch] become [X, a:stretch]. If there is no
    /// stretch, or Node is null or not xdr:blip, nothing changes.
    /// </summary>
    private void BlipFillSpecialTreatment(XmlNode Parent, XmlNode Node)
    {
      int i = 0;
      bool found = false;
      XmlNode stretch = null;

      if (Node != null)
      {
        if (Node.Name == "xdr:blip")
        {
          while ((i < Parent.ChildNodes.Count) && !found)
          {
            if (Parent.ChildNodes[i].Name == "a:stretch")
            {
              stretch = Parent.ChildNodes[i];
              found = true;
            }

            i++;
          }

          if (stretch != null)
          {
            Parent.InnerXml = Node.FirstChild.OuterXml + stretch.OuterXml;
          }
        }
      }
    }
    #endregion Private Methods
    #region Fields

    private bool _isDisposed = false;
    private XmlSerializerNamespaces _namespaces = null;
    private List<TwoCellAnchor> _twoCellAnchor = null;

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
