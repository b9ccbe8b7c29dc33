/*
 * Holds the script and typeface attributes of a theme font entry. Each attribute is written only
 * when it is non-null, because the ScriptSpecified and TypefaceSpecified getters are derived from
 * the values and their setters ignore any assignment. Dispose only marks the object disposed once.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
///<remarks/>
public class FontSchemeProperties : IDisposable {

	bool _isDisposed = false;
	string _script = null;

	string _typeface = null;

/// <remarks/>
	[XmlIgnore]
	public bool ScriptSpecified
	{
		get
		{
			return _script != null;
		}
		set
		{
		}
	}

/// <remarks/>
	[XmlAttribute("script")]
	public string Script
	{
		get
		{
			return _script;
		}
		set
		{
			_script = value;
		}
	}

/// <remarks/>
	[XmlIgnore]
	public bool TypefaceSpecified
	{
		get
		{
			return _typeface != null;
		}
		set
		{
		}
	}

/// <remarks/>
	[XmlAttribute("typeface")]
	public string Typeface
	{
		get
		{
			return _typeface;
		}
		set
		{
			_typeface = value;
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
