/*
 * Holds the extended-properties part of a saved workbook and renders it as XML. The constructor
 * seeds fixed defaults, a heading-pairs vector labelled "Worksheets" and an empty titles vector.
 * Callers add sheet names with AddSpreadsheetName and the sheet count with SetSpreadsheetCount,
 * then ToString serializes the whole object. Dispose releases both vectors.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.App
{
	[XmlRootAttribute("Properties", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties", IsNullable = false)]
	public class App : IDisposable 
	{
		private bool _isDisposed = false;
		private XmlSerializerNamespaces _namespaces = null;

		private string _application = "MireRex Spread";
		[XmlElement(ElementName="Application")]
		public string Application
		{
			get { return _application; }
			set { _application = value; }
		}

		private short _docSecurity = 0;
		[XmlElement(ElementName="DocSecurity")]
		public short DocSecurity
		{
			get { return _docSecurity; }
			set { _docSecurity = value; }
		}
		
		private string _scaleCrop = "false";
		[XmlElement(ElementName="ScaleCrop")]
		public string ScaleCrop
		{
			get { return _scaleCrop; }
			set { _scaleCrop = value; }
		}

		private Pairs _headingPairs = null;
		[XmlElement(ElementName="HeadingPairs")]
		public Pairs HeadingPairs
		{
			get { return _headingPairs; }
			set { _headingPairs = value; }
		}

		private Pairs _titlesOfParts = null;
		[XmlElement(ElementName="TitlesOfParts")]
		public Pairs TitlesOfParts
		{
			get { return _titlesOfParts; }
			set { _titlesOfParts = value; }
		}

		private string _company = null;
		[XmlElement(ElementName="Company")]
		public string Company
		{
			get { return _company; }
			set { _company = value; }
		}

		private string _linksUpToDate = "false";
		[XmlElement(ElementName="LinksUpToDate")]
		public string LinksUpToDate
		{
			get { return _linksUpToDate; }
			// The empty setter lets XmlSerializer write this property, which it skips when
			// read-only, but discards any assigned value, so "false" is always written; SharedDoc,
			// HyperlinksChanged and AppVersion work the same way.
			set {}
		}

		private string _sharedDoc = "false";
		[XmlElement(ElementName="SharedDoc")]
		public string SharedDoc
		{
			get { return _sharedDoc; }
			set {}
		}

		private string _hyperlinksChanged = "false";
		[XmlElement(ElementName="HyperlinksChanged")]
		public string HyperlinksChanged
		{
			get { return _hyperlinksChanged; }
			set {}
		}

		private string _appVersion = "14.0300";
		[XmlElement(ElementName="AppVersion")]
		public string AppVersion
		{
			get { return _appVersion; }
			set {}
		}
		
		public App()
		{
			_namespaces = new XmlSerializerNamespaces();
			_namespaces.Add(String.Empty, "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
			_namespaces.Add("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");

			_headingPairs = new Pairs();
			_headingPairs.Vector.baseType = "variant";
			_headingPairs.Vector.Variant.Add(new Variant() { lpstr = "Worksheets" });

			_titlesOfParts = new Pairs();
			_titlesOfParts.Vector.baseType = "lpstr";
		}
		
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		public void AddSpreadsheetName(string name)
		{
			try
			{
				// Null or empty names are ignored, and the exact-match check keeps each name once,
				// so adding "Sheet1" twice leaves a single entry.
				if (!String.IsNullOrEmpty(name))
				{
					if (!_titlesOfParts.Vector.Lpstr.Exists(item  => item == name))
					{
						_titlesOfParts.Vector.Lpstr.Add(name);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		public void Dispose()
		{
			if (!_isDisposed)
			{
				if (_headingPairs != null) { _headingPairs.Dispose(); }
				if (_titlesOfParts != null) { _titlesOfParts.Dispose(); }

				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}

		public void SetSpreadsheetCount(int Quantity)
		{
			int i = -1;
			try
			{
				// Finds the first variant carrying an i4 count. Right after construction the
				// vector holds only the "Worksheets" label, so SetSpreadsheetCount(3) appends a
				// variant with i4 "3"; a later call with 5 rewrites that same variant to "5"
				// instead of adding another.
				i = _headingPairs.Vector.Variant.FindIndex(delegate(Variant item) { return (item.i4 != null);});
				if (i == -1)
				{
					_headingPairs.Vector.Variant.Add(new Variant() { i4 = Quantity.ToString() });
				}
				else
				{
					_headingPairs.Vector.Variant[i].i4 = Quantity.ToString();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public override string ToString()
		{
			return ToXml();
		}

		private string ToXml()
		{
			string result = null;
			MemoryStream mem = null;
			XmlSerializer ser = null;

			ser = new XmlSerializer(this.GetType());
			mem = new MemoryStream();

			// Passing _namespaces binds the default namespace and the "vt" prefix instead of
			// letting the serializer choose prefixes; the stream's UTF-8 bytes are decoded into
			// the returned string.
			ser.Serialize(mem, this, _namespaces);
			result = Encoding.UTF8.GetString(mem.ToArray());

			return result;
		}
	}
}
