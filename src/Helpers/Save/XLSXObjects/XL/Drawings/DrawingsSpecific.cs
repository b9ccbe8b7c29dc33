/*
 * Serializable pieces of a spreadsheet drawing used when a picture is written: a cell anchor
 * position, the non-visual id and name, the picture-lock container and the image fill. Each class
 * maps its properties to XML through serializer attributes, mixing the spreadsheetDrawing
 * namespace with the DrawingML main namespace where the format nests those elements. BlipFill
 * alone shapes its output by hand, putting a raw XmlNode in place of its Blip. Every class keeps
 * an IsDisposed flag, and the ones holding children dispose them along with themselves.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
	#region DrawingCellLocation

	[XmlRootAttribute("DrawingCellLocation", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
	public class DrawingCellLocation : IDisposable
	{
		private bool _isDisposed = false;
		/// <summary>
		/// The -1 defaults mark unset positions; value types are always serialized, so a position
		/// that is never assigned is written as -1.
		/// </summary>
		private int _col = -1;
		private long _colOff = -1;
		private int _row = -1;
		private long _rowOff = -1;

		[XmlElement("col", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public int Col
		{
			get { return _col; }
			set { _col = value; }
		}

		[XmlElement("colOff", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public long ColOff
		{
			get { return _colOff; }
			set { _colOff = value; }
		}
		
		[XmlElement("row", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		[XmlElement("rowOff", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public long RowOff
		{
			get { return _rowOff; }
			set { _rowOff = value; }
		}
		
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
	}

	#endregion

	#region CNvPr

	[XmlRootAttribute("cNvPr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
	public class CNvPr : IDisposable
	{
		private bool _isDisposed = false;
		private int _id = -1;
		/// <summary>
		/// A null name leaves the name attribute out of the output, while Id is always written.
		/// </summary>
		private string _name = null;

		[XmlAttribute("id")]
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
	}

	#endregion

	#region CNvPicPr

	[XmlRootAttribute("cNvPicPr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
	public class CNvPicPr : IDisposable
	{
		private bool _isDisposed = false;

		public CNvPicPr()
		{
			_picLocks = new PicLocks();
		}

		private PicLocks _picLocks = null;

		/// <summary>
		/// Written in the DrawingML main namespace rather than the spreadsheetDrawing namespace of
		/// the enclosing element.
		/// </summary>
		[XmlElement("picLocks", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public PicLocks PicLocks
		{
			get { return _picLocks; }
			set { _picLocks = value; }
		}

		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				_picLocks.Dispose();

				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
	}

	#endregion

	#region BlipFill

	[XmlRootAttribute("blipFill", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
	public class BlipFill : IDisposable
	{
		private bool _isDisposed = false;

		public BlipFill()
		{
			_blip = new Blip();
			_stretch = new Stretch();
		}

		private Blip _blip = null;
		/// <summary>
		/// Hidden from the serializer; RealBlip writes the blip in its place.
		/// </summary>
		[XmlIgnore]
		public Blip Blip
		{
			get { return _blip; }
			set { _blip = value; }
		}

		[XmlElement("blip")]
		public XmlNode RealBlip
		{
			get 
			{
				List<int> RemoveNodes = new List<int>();
				XmlNode RealBlip = _blip.ToNode();
				// Drops any default and "a" namespace declarations from the node. The scan runs
				// backwards so indices are collected highest first, and removing them in that
				// order leaves the lower ones valid: for matches at positions 1 and 3, removing 3
				// and then 1 removes both intended attributes.
				for (int i = RealBlip.Attributes.Count - 1; i >= 0; i--)
				{
					if (RealBlip.Attributes[i].Name == "xmlns" || RealBlip.Attributes[i].Name == "xmlns:a")
					{
						RemoveNodes.Add(i);
					}
				}

				if (RemoveNodes.Count > 0)
				{
					foreach (int i in RemoveNodes)
					{
						RealBlip.Attributes.RemoveAt(i);
					}
				}

				return RealBlip; 
			}
			// The empty setter lets XmlSerializer include this computed view; any assigned value
			// is discarded.
			set { }
		}

		private Stretch _stretch = null;
		[XmlElement("stretch", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public Stretch Stretch
		{
			get { return _stretch; }
			set { _stretch = value; }
		}

		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}


		public void Dispose()
		{
			if (!_isDisposed)
			{
				_blip.Dispose();
				_stretch.Dispose();

				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}

	}
	#endregion
}
