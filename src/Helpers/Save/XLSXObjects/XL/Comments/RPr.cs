/*
 * Run-formatting properties for comment text, serialized as b, i, u, sz, color and rFont elements.
 * Bold, italic and underline are written as empty marker elements, and their presence is
 * controlled only by the BoldSpecified, ItalicSpecified and UnderlineSpecified flags under
 * XmlSerializer's Specified convention. The constructor supplies size "10", color "FF000000" and
 * font "Arial", so a fresh instance is fully populated. Equals compares two runs flag by flag and
 * property by property, and Dispose disposes the three FontProperties children.
 */
using System;
using System.Xml.Serialization;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    public class RPr : IDisposable
    {
        #region Class Level Declarations ...
        bool _isDisposed = false;
        private bool _boldSpecified = false;
        private bool _italicSpecified = false;
        private FontProperties _fontName = null;
        private FontProperties _color = null;
        private FontProperties _size = null;
        private bool _underlineSpecified = false;
        #endregion
        #region Constructors ...
        public RPr()
        {
            // Created here so Equals and Dispose can dereference all three objects on a new
            // instance without null checks.
            _size = new FontProperties { Value = "10" };
            _color = new FontProperties { Color = "FF000000" };
            _fontName = new FontProperties { Value = "Arial" };
        }

        #endregion
        #region Public Properties ...

        [XmlIgnore]
        public bool BoldSpecified
        {
            get { return _boldSpecified; }
            set { _boldSpecified = value; }
        }

        [XmlElement("b")]
        public string Bold
        {
            // Always the empty string, so the element is written as an empty <b/>. The setter
            // drops any text read back from XML.
            get { return ""; }
            set { }
        }
        [XmlIgnore]
        public bool ItalicSpecified
        {
            get { return _italicSpecified; }
            set { _italicSpecified = value; }
        }
        [XmlElement("i")]
        public string Italic
        {
            get { return ""; }
            set { }
        }
        [XmlIgnore]
        public bool UnderlineSpecified
        {
            get { return _underlineSpecified; }
            set { _underlineSpecified = value; }
        }
        [XmlElement("u")]
        public string Underline
        {
            get { return ""; }
            set { }
        }
        [XmlElement("sz")]
        public FontProperties Size
        {
            get { return _size; }
            set { _size = value; }
        }
        [XmlElement("color")]
        public FontProperties Color
        {
            get { return _color; }
            set { _color = value; }
        }
        [XmlElement("rFont")]
        public FontProperties FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return (_isDisposed); }
        }
        #endregion
        #region Public Methods ...
        /// <summary>
        /// This is an overload, not an override of object.Equals, so collections and GetHashCode do
        /// not use it. A null argument throws NullReferenceException, which is rethrown. Every
        /// check runs even after a mismatch, which gives the same result as stopping early.
        /// </summary>
        internal bool Equals(RPr OtherRPr)
        {
            bool IsSame = true;
            try
            {
                if (_boldSpecified != OtherRPr.BoldSpecified) { IsSame = false; }
                if (_italicSpecified != OtherRPr.ItalicSpecified) { IsSame = false; }
                if (_underlineSpecified != OtherRPr.UnderlineSpecified) { IsSame = false; }

                // Two-step rule: if the Specified flags differ, the runs differ; if they agree,
                // the underlying values are still compared, even when neither side is marked
                // specified.
                if (_color.ColorSpecified != OtherRPr.Color.ColorSpecified) 
				{ 
						IsSame = false; 
				}
				else
				{
					if(_color.Color != OtherRPr.Color.Color)
					{
                    	IsSame = false;
					}
				}
					
				if (_fontName.ValueSpecified != OtherRPr.FontName.ValueSpecified) 
				{ 
						IsSame = false; 
				}
				else
				{
					// Font names are compared with ordinal string equality, so "Arial" and "arial"
					// count as different.
					if(_fontName.Value != OtherRPr.FontName.Value)
					{
                    	IsSame = false;
					}
				}
                if (_size.ValueSpecified != OtherRPr.Size.ValueSpecified) 
				{ 
						IsSame = false; 
				}
				else
				{
					if(Size.Value != OtherRPr.Size.Value)
					{
                    	IsSame = false;
					}
				}
            }
            catch (Exception e)
            {
                throw e;
            }
            return IsSame;
        }
        /// <summary>
        /// Disposes the size, color and font objects once. Anything a caller assigned through the
        /// setters is disposed too.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_size != null) { _size.Dispose(); }
                if (_color != null) { _color.Dispose(); }
                if (_fontName != null) { _fontName.Dispose(); }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
    }
}
