/*
 * Builds the VML drawing that positions comment boxes and turns it into an XML string.
 * AddBoxAllocation adds at most one shape per row and column and writes the file ID into the shape
 * layout. ToString serializes the tree with the v, o and x prefixes, moves the root's namespace
 * declarations into v, o, x order, and rewrites the quotes around every style attribute as
 * apostrophes. Dispose passes disposal on to the layout, the shape type and each shape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	[XmlRootAttribute("xml", IsNullable=false)]
	public class BoxAllocation: IDisposable
	{
		private bool _isDisposed = false;
		/// <summary>
		/// The prefix map is handed to the serializer in ToXml, so the serialized elements use the
		/// short v, o and x prefixes.
		/// </summary>
		private XmlSerializerNamespaces _namespaces = null;
		private ShapeLayout _shapelayout = null;
		private ShapeType _shapetype = null;
		private List<BoxAllocationShape> _shape = null;
		public BoxAllocation()
		{
			_namespaces = new XmlSerializerNamespaces();
			_namespaces.Add("v", "urn:schemas-microsoft-com:vml");
			_namespaces.Add("o", "urn:schemas-microsoft-com:office:office");
			_namespaces.Add("x", "urn:schemas-microsoft-com:office:excel");
			_shapelayout = new ShapeLayout();
			_shapetype = new ShapeType();
			_shape = new List<BoxAllocationShape>();
		}
		[XmlElement("shapelayout", Namespace="urn:schemas-microsoft-com:office:office")]
		public ShapeLayout Shapelayout
		{
			get
			{
				return _shapelayout;
			}
			set
			{
				_shapelayout = value;
			}
		}
		[XmlElement("shapetype", Namespace = "urn:schemas-microsoft-com:vml")]
		public ShapeType Shapetype
		{
			get
			{
				return _shapetype;
			}
			set
			{
				_shapetype = value;
			}
		}
		[XmlElement("shape", Namespace = "urn:schemas-microsoft-com:vml")]
		public List<BoxAllocationShape> Shape 
		{
			get
			{
				return _shape;
			}
			set
			{
				_shape = value;
			}
		}
		#region Custom Methods
		/// <summary>
		/// A row and column that already have a shape are skipped, which leaves both the list and
		/// the file ID untouched. Otherwise the new shape, which is the last list item, gets
		/// CompositeID 1024 + CommentID and ZIndex CommentID: CommentID 3 gives 1027 and 3. The
		/// layout's ID map then takes FileID, replacing any earlier value.
		/// </summary>
		internal void AddBoxAllocation(int CommentID, int FileID, int RowID, int ColumnID, decimal MarginLeft, decimal MarginTop, decimal Width = 108.00M, decimal Height = 59.25M )
		{
			try
			{
				if(!_shape.Exists(item => item.ClientData.Column == ColumnID && item.ClientData.Row == RowID))
				{
					_shapelayout.Idmap.Data = FileID;
					_shape.Add(new BoxAllocationShape());
					_shape[_shape.Count - 1].CompositeID = 1024 + CommentID;
					_shape[_shape.Count - 1].ZIndex = CommentID;
					_shape[_shape.Count - 1].Width = Width;
					_shape[_shape.Count - 1].Height = Height;
					_shape[_shape.Count - 1].MarginLeft = MarginLeft;
					_shape[_shape.Count - 1].MarginTop = MarginTop;
					_shape[_shape.Count - 1].ClientData.Row = RowID;
					_shape[_shape.Count - 1].ClientData.Column = ColumnID;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		#endregion // Custom Methods
		#region Custom Properties
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}
		#endregion // Custom Properties
		#region Dispose
		public void Dispose()
		{
			if(!_isDisposed)
			{
				if(_shapelayout != null)
				{
					_shapelayout.Dispose();
				}
				if(_shapetype != null)
				{
					_shapetype.Dispose();
				}
				if(_shape != null)
				{
					foreach(BoxAllocationShape shap in _shape)
					{
						shap.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
		#region Serialization
		public override string ToString()
		{
			return ToXml();
		}
		/// <summary>
		/// The serializer's bytes are read back as UTF-8 text and then passed through two steps in
		/// order. The quote swap has to run last, because the first step writes the reparsed
		/// document out again and that would put double quotes back.
		/// </summary>
		private string ToXml()
		{
			string s = null;
			MemoryStream ms = null;
			XmlSerializer xs = null;
			xs = new XmlSerializer(this.GetType());
			ms = new MemoryStream();
			xs.Serialize(ms, this, _namespaces);
			s = Encoding.UTF8.GetString(ms.ToArray());
			SpecialTreatment(ref s);
			SpecialTreatmentTwo(ref s);
			return s;
		}
		/// <summary>
		/// Reparses the text and finds the xmlns:v, xmlns:o and xmlns:x declarations on the root,
		/// then appends them again. Append moves an attribute that is already present to the end,
		/// so the declarations finish in v, o, x order. The result is the root's OuterXml, so any
		/// XML declaration the serializer wrote is dropped.
		/// </summary>
		private void SpecialTreatment(ref string Value)
		{
			XmlDocument xd = null;
			XmlNode xn = null;
			XmlAttribute xa = null;
			XmlAttribute xb = null;
			XmlAttribute xc = null;
			try
			{
				xd = new XmlDocument();
				xd.LoadXml(Value);
				xn = xd.DocumentElement;
				for(int i = 0; i < xn.Attributes.Count; i++)
				{
					switch(xn.Attributes[i].Name)
					{
						case "xmlns:v":
							xa = xn.Attributes[i];
							break;
						case "xmlns:o":
							xb = xn.Attributes[i];
							break;
						case "xmlns:x":
							xc = xn.Attributes[i];
							break;
						default:
							break;
					}
				}
				xn.Attributes.RemoveAt(0);
				xn.Attributes.RemoveAt(1);
				xn.Attributes.RemoveAt(2);
				xn.Attributes.Append(xa);
				xn.Attributes.Append(xb);
				xn.Attributes.Append(xc);
				Value = xn.OuterXml;
				GC.ReRegisterForFinalize(xd);
				GC.ReRegisterForFinalize(xn);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Walks every occurrence of ' style="'. iOne lands on the opening quote, seven characters
		/// past the leading space, and the closing quote is whichever comes first: a quote followed
		/// by a space, or a quote followed by '&gt;'. Both quotes become apostrophes, so
		/// &lt;v:shape style="a:b" o:spt="1"&gt; becomes style='a:b'. The string length does not
		/// change, so the indices stay valid.
		/// </summary>
		private void SpecialTreatmentTwo(ref string Value)
		{
			int ix = -1;
			int iOne = -1;
			int iTwo = -1;
			int iThree = 0;
			int iFour = 0;
			try
			{
				ix = Value.IndexOf(" style=\"");
				while(ix > -1)
				{
					if(ix > -1)
					{
						iOne = ix + 7;
						iThree = Value.IndexOf("\" ", iOne + 1);
						iFour = Value.IndexOf("\">", iOne + 1);
						if(iThree > -1 && (iThree < iFour || iFour == -1))
						{
							iTwo = iThree;
						}
						else
						{
							iTwo = iFour;
						}
						if(iOne > -1 && iTwo > -1)
						{
							Value = Value.Substring(0, iOne) + "'" + Value.Substring(iOne + 1);
							Value = Value.Substring(0, iTwo) + "'" + Value.Substring(iTwo + 1);
						}
					}
					ix = Value.IndexOf(" style=\"", ix + 1);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		#endregion // Serialization
	} // BoxAllocation
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
