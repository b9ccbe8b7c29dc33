/*
 * Serializable DrawingML stretch and preset-geometry elements, each with a disposed flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
	[XmlRootAttribute("stretch", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
	public class Stretch : IDisposable
	{
		private bool _isDisposed = false;
		/// <summary>
		/// An empty string rather than null makes the serializer still write an empty fillRect
		/// element; null would leave it out.
		/// </summary>
		private string _fillRect = "";

		[XmlElement("fillRect", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public string FillRect
		{
			get { return _fillRect; }
			set { _fillRect = value; }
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

	[XmlRootAttribute("prstGeom", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
	public class PRSTGeom : IDisposable
	{
		private bool _isDisposed = false;
		/// <summary>
		/// Defaults to the "rect" preset with an empty avLst element, so a new instance describes a
		/// plain rectangle with no adjustments.
		/// </summary>
		private string _prst = "rect";
		private string _avLst = "";

		[XmlAttribute("prst")]
		public string Prst
		{
			get { return _prst; }
			set { _prst = value; }
		}

		[XmlElement("avLst", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public string AvLst
		{
			get { return _avLst; }
			set { _avLst = value; }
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
}
