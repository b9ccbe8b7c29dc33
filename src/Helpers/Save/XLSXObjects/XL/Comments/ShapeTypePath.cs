/*
 * Holds the two attributes of a comment shape-type path element, preset to gradientshapeok "t" and
 * connecttype "rect". Only connecttype is placed in the office namespace, and Dispose does nothing
 * beyond marking the object disposed once.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
///<remarks/>
public class ShapeTypePath : IDisposable {

	bool _isDisposed = false;
	string _gradientshapeok = "t";

	string _connecttype = "rect";

/// <remarks/>
	[XmlAttribute("gradientshapeok")]
	public string Gradientshapeok
	{
		get
		{
			return _gradientshapeok;
		}
		set
		{
			_gradientshapeok = value;
		}
	}

/// <remarks/>
	[XmlAttribute("connecttype", Namespace = "urn:schemas-microsoft-com:office:office")]
	public string Connecttype
	{
		get
		{
			return _connecttype;
		}
		set
		{
			_connecttype = value;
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
