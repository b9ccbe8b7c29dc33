/*
 * Reads the package content-types part from an extracted folder and records two flags: whether any
 * Default or Override entry declares an image file extension, and whether any entry's part name
 * mentions comments. All the work happens in the constructor. It loads the XML, flattens it to its
 * leaf elements with a recursive walk and scans their attributes, so HasImages and HasComments are
 * fixed once the object exists. RootPath keeps the folder for later readers of the package, and
 * Dispose only sets a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace MireRex.Library.Spread.Helpers.Load
{
    internal class ContentTypesHelper
    {
        bool _hasImages = false;
        bool _hasComments = false;
        private bool _isDisposed = false;
        string _rootPath = null;
        
        /// <summary>
        /// RootPath must be the folder the package was unpacked into, since the part is looked up
        /// directly under it. A missing file or malformed XML throws from XElement.Load and the
        /// exception leaves the constructor, so no instance is returned.
        /// </summary>
        internal ContentTypesHelper(string RootPath)
        {
            XElement e = null;
            try
            {
                this._rootPath = RootPath;
                e = XElement.Load(Path.Combine(RootPath, "[Content_Types].xml"));
                ParseData(e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal bool HasImages
        {
            get
            {
                return this._hasImages;
            }
        }

        internal bool HasComments
        {
            get
            {
                return this._hasComments;
            }
        }

        internal bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        internal string RootPath
        {
            get
            {
                return this._rootPath;
            }
        }

        /// <summary>
        /// The class does not implement IDisposable, so this must be called directly; the flag
        /// makes repeat calls do nothing.
        /// </summary>
        internal void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        /// <summary>
        /// Matching is by lower-cased substring, not by exact name. An element counts when its
        /// local name contains default or override, and an attribute counts when its name contains
        /// extension or partname. For example, Extension="PNG" lowers to png and sets the image
        /// flag, and PartName="/xl/comments1.xml" sets the comment flag.
        /// </summary>
        private void ParseData(XElement Element)
        {
            List<XElement> leafElements = null;
            try
            {
                leafElements = GetAllElements(Element);
                foreach (XElement e in leafElements)
                {
                    if (e.Name.LocalName.ToLower().Contains("default") || e.Name.LocalName.ToLower().Contains("override"))
                    {
                        foreach (XAttribute a in e.Attributes())
                        {
                            // The full attribute name is used here, which for a namespaced
                            // attribute includes the namespace in braces; the substring test still
                            // finds extension within it.
                            if (a.Name.ToString().ToLower().Contains("extension"))
                            {
                                // Once an image extension has been seen, further extensions are
                                // not compared. The value must equal one of the listed extensions
                                // exactly after lowering; a substring match is not enough.
                                if (this._hasImages == false)
                                {
                                    switch (a.Value.ToLower())
                                    {
                                        case "gif":
                                        case "jpeg":
                                        case "jpg":
                                        case "png":
                                        case "tiff":
                                        case "tif":
                                        case "bmp":
                                            this._hasImages = true;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            if (a.Name.LocalName.ToLower().Contains("partname") && this._hasComments == false)
                            {
                                if (a.Value.ToLower().Contains("comments"))
                                {
                                    this._hasComments = true;
                                }
                            }
                        }
                    }
                    // Stops scanning as soon as both flags are set, since nothing here clears them
                    // again.
                    if (this._hasImages && this._hasComments)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Depth-first walk that returns only elements without child elements, in document order;
        /// an element that has children is never itself in the result. A root with no children
        /// returns a one-item list holding the root, and for a flat Types root the result is just
        /// its Default and Override children.
        /// </summary>
        private List<XElement> GetAllElements(XElement Element)
        {
            List<XElement> nodeList = null;
            try
            {
                nodeList = new List<XElement>();
                if (Element.HasElements)
                {
                    foreach (XElement x in Element.Elements())
                    {
                        nodeList.AddRange(GetAllElements(x));
                    }
                }
                else
                {
                    nodeList.Add(Element);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return nodeList;
        }
    }
}
