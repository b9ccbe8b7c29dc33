/*
 * A serializable text box div whose only data is its style attribute, which is left-aligned unless
 * set; Dispose just marks the instance disposed, and repeated calls do nothing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	public class BoxAllocationShapeTextboxDiv
	{
		private bool _isDisposed = false;
		/// <summary>
		/// The value is written as the style attribute as-is; a null value leaves the attribute out
		/// of the XML.
		/// </summary>
		private string _style = "text-align:left";
		[XmlAttribute("style")]
		public string Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}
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
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
	} // BoxAllocationShapeTextboxDiv
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
