/*
 * Models the package core-properties part and serializes itself to XML through XmlSerializer. It
 * writes creator and lastModifiedBy as strings and created and modified as CoreDateTime children.
 * The namespace prefixes set up in the constructor are passed to the serializer, so the output
 * uses cp, dc, dcterms, dcmitype and xsi rather than generated prefixes. The created and modified
 * elements are written only when their dates differ from 1900-01-01 00:00:00, which serves as the
 * unset value. ToString returns the serialized text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.Core
{
///<remarks/>
[XmlRootAttribute("coreProperties", Namespace = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties", IsNullable = false)]
public class Core : IDisposable {

	bool _isDisposed = false;
	XmlSerializerNamespaces _namespaces = null;
	string _creator = null;
	string _lastModifiedBy = null;
	CoreDateTime _created = null;
	CoreDateTime _modified = null;

    public Core()
    {
        // Prefix map handed to Serialize in ToXml; an element whose namespace has no entry here is
        // written with a generated prefix instead.
        _namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties"), new XmlQualifiedName("dc", "http://purl.org/dc/elements/1.1/"), new XmlQualifiedName("dcterms", "http://purl.org/dc/terms/"), new XmlQualifiedName("dcmitype", "http://purl.org/dc/dcmitype/"), new XmlQualifiedName("xsi", "http://www.w3.org/2001/XMLSchema-instance") });
        _created = new CoreDateTime();
        _modified = new CoreDateTime();
    }

/// <remarks/>
	[XmlElementAttribute("creator", Namespace = "http://purl.org/dc/elements/1.1/")]
	public string Creator
	{
		get
		{
			return _creator;
		}
		set
		{
			_creator = value;
		}
	}

/// <remarks/>
	[XmlElementAttribute("lastModifiedBy", Namespace = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties")]
	public string LastModifiedBy
	{
		get
		{
			return _lastModifiedBy;
		}
		set
		{
			_lastModifiedBy = value;
		}
	}

/// <remarks/>
	[XmlIgnore]
	public bool CreatedSpecified
	{
		get
		{
			// XmlSerializer reads this flag to decide whether Created is written, and the empty
			// setter keeps it purely derived from the date; it dereferences Created, so Created
			// must not be null when serializing.
			return _created.Value_DT != Convert.ToDateTime("1900-01-01 00:00:00");
		}
		set
		{
		}
	}

/// <remarks/>
	[XmlElementAttribute("created", Namespace = "http://purl.org/dc/terms/")]
	public CoreDateTime Created
	{
		get
		{
			return _created;
		}
		set
		{
			_created = value;
		}
	}

/// <remarks/>
	[XmlIgnore]
	public bool ModifiedSpecified
	{
		get
		{
			// Same rule as CreatedSpecified, applied to Modified.
			return _modified.Value_DT != Convert.ToDateTime("1900-01-01 00:00:00");
		}
		set
		{
		}
	}

/// <remarks/>
	[XmlElementAttribute("modified", Namespace = "http://purl.org/dc/terms/")]
	public CoreDateTime Modified
	{
		get
		{
			return _modified;
		}
		set
		{
			_modified = value;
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
            if (_created != null)
            {
                _created.Dispose();
            }
            if (_modified != null)
            {
                _modified.Dispose();
            }

            GC.ReRegisterForFinalize(this);

            _isDisposed = true;
        }
    }

    private string ToXml()
    {
        string xml = null;
        System.IO.MemoryStream memoryStream = null;
        XmlSerializer xs = null;


        // Serializing GetType() rather than the fixed class keeps a subclass's own members in the
        // output.
        xs = new XmlSerializer(GetType());
        memoryStream = new System.IO.MemoryStream();
        xs.Serialize(memoryStream, this, _namespaces);
        xml = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
        return xml;
    }

    public override string ToString()
    {
        return ToXml();
    }
}
}
