/*
 * A serializable DrawingML transform with an off element for position and an ext element for size,
 * both created at zero by the constructor.
 */
using System;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
	[XmlRootAttribute("xfrm", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable=false)]
	public class Xfrm : IDisposable
	{
		private bool _isDisposed = false;
		private XfrmProperties _off = null;
		private XfrmProperties _ext = null;
		public Xfrm()
		{
			// Only X and Y are set on the offset and only Cx and Cy on the extent, each to zero.
			_off = new XfrmProperties();
			_off.X = 0;
			_off.Y = 0;
			_ext = new XfrmProperties();
			_ext.Cx = 0;
			_ext.Cy = 0;
		}
		[XmlElement("off", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public XfrmProperties Off
		{
			get
			{
				return _off;
			}
			set
			{
				_off = value;
			}
		}
		[XmlElement("ext", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public XfrmProperties Ext
		{
			get
			{
				return _ext;
			}
			set
			{
				_ext = value;
			}
		}
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}
		/// <summary>
		/// Disposes Off and Ext without null checks, so both must still be set when this runs;
		/// later calls do nothing.
		/// </summary>
		public void Dispose()
		{
			if(!_isDisposed)
			{
				_off.Dispose();
				_ext.Dispose();
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
	} // Xfrm
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
