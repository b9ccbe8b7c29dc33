/*
 * Models the root Relationships element of an Open XML package part and renders it as XML text.
 * Callers fill the Relationship list. ToString then runs XmlSerializer over the whole object,
 * using the namespace set built in the constructor, and decodes the resulting bytes as UTF-8.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;

  /// <summary>
  /// Rels entrypoint object.
  /// </summary>
  [XmlRoot("Relationships", Namespace = "http://schemas.openxmlformats.org/package/2006/relationships", IsNullable = false)]
  public class Rels : IDisposable
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Rels"/> class.
    /// </summary>
    public Rels()
    {
      // Mapping the relationships namespace to an empty prefix makes the serializer write it as
      // the default xmlns, so the root and its children come out unprefixed.
      this._namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, "http://schemas.openxmlformats.org/package/2006/relationships") });
      this._relationship = new List<Relationship>();
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Each list item becomes its own Relationship element directly under the root, with no
    /// wrapping list element. An empty list yields a root with no children.
    /// </summary>
    [XmlElement("Relationship")]
    /// <summary>
    /// Gets or sets the relationships.
    /// </summary>
    /// <value>
    /// The relationships.
    /// </value>
    public List<Relationship> Relationship
    {
      get
      {
        return this._relationship;
      }
      set
      {
        this._relationship = value;
      }
    }

    #endregion Properties

    #region Public Methods

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      if (!this._isDisposed)
      {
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

    /// <summary>
    /// A new serializer and stream are created on every call, so the text reflects the list as it
    /// is at that moment.
    /// </summary>
    private string ToXml()
    {
      string result = null;
      MemoryStream ms = null;
      XmlSerializer xs = null;

      xs = new XmlSerializer(this.GetType());
      ms = new MemoryStream();

      xs.Serialize(ms, this, this._namespaces);

      // The bytes are decoded as UTF-8, matching the encoding XmlSerializer uses when writing to a
      // stream.
      result = Encoding.UTF8.GetString(ms.ToArray());

      return result;
    }

    #endregion Private Methods
    #region Fields

    private bool _isDisposed = false;
    private XmlSerializerNamespaces _namespaces = null;
    private List<Relationship> _relationship = null;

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
