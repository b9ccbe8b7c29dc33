/*
 * Models a DrawingML blip element, which points to an embedded picture by relationship id and
 * carries an extension list. ToString serializes the object with the a and r prefixes set up in
 * the constructor. ToNode parses that text into a new XmlDocument and returns its root element;
 * that node belongs to the new document, so inserting it into another document requires ImportNode
 * first.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
  using System;
  using System.IO;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;

  [XmlRoot("blip", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
  public class Blip : IDisposable
  {
    #region Constructors

    public Blip()
    {
      // Registering these prefixes makes the element come out as a:blip and the attribute as
      // r:embed, instead of with generated prefixes.
      this._namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("a", "http://schemas.openxmlformats.org/drawingml/2006/main"), new XmlQualifiedName("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships") });
      // An empty extension list exists from the start, so a fresh instance always writes an extLst
      // element. Setting ExtLst to null omits it.
      this._extLst = new DrawingExtLst();
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Holds the relationship id of the image part. While it is null, the serializer leaves the
    /// embed attribute out.
    /// </summary>
    [XmlAttribute("embed", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
    public string Embed
    {
      get
      {
        return this._embed;
      }
      set
      {
        this._embed = value;
      }
    }

    [XmlElement("extLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
    /// <summary>
    /// Gets or sets the extension list.
    /// </summary>
    /// <value>
    /// The extension list.
    /// </value>
    public DrawingExtLst ExtLst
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

    public XmlNode ToNode()
    {
      XmlDocument doc = new XmlDocument();
      XmlNode node = null;

      // Round-trips through text: serialize, then reparse. Any change made to the object
      // afterwards is not reflected in a node already returned.
      doc.LoadXml(this.ToString());
      node = doc.DocumentElement;

      return node;
    }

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

      return result;
    }
    #endregion Private Methods
    #region Fields

    private bool _isDisposed = false;
    private XmlSerializerNamespaces _namespaces = null;
    private DrawingExtLst _extLst = null;
    private string _embed = null;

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
