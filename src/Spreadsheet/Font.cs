/*
 * Describes a cell font as a mutable set of nine settings, starting as Arial, size 10 and opaque
 * black with every style flag off. Equals compares all nine settings, so two separately built
 * fonts with the same choices count as equal. Dispose releases nothing and only sets a flag.
 */
using System;
using System.Drawing;

namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    /// EN-US: The font of a cell. The defaults are Arial, size 10, black.
    /// PT-BR: A fonte de uma célula. O padrão é Arial, tamanho 10, preta.
    /// </summary>
    public class Font : IDisposable
    {
        private bool _bold = false;
        /// <summary>
        /// FromArgb with three arguments gives alpha 255, so the default is opaque black.
        /// </summary>
        private Color _color = Color.FromArgb(0, 0, 0);
        private bool _isDisposed = false;
        private bool _italic = false;
        private string _name = "Arial";
        /// <summary>
        /// No range check is made; zero or a negative size is stored as given.
        /// </summary>
        private int _size = 10;
        private bool _strikethrough = false;
        private bool _subscript = false;
        private bool _superscript = false;
        private bool _underline = false;

        public bool Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                _bold = value;
            }
        }

        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public bool Italic
        {
            get
            {
                return _italic;
            }
            set
            {
                _italic = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        public bool Strikethrough
        {
            get
            {
                return _strikethrough;
            }
            set
            {
                _strikethrough = value;
            }
        }

        public bool Subscript
        {
            get
            {
                return _subscript;
            }
            set
            {
                _subscript = value;
            }
        }

        public bool Superscript
        {
            get
            {
                return _superscript;
            }
            set
            {
                _superscript = value;
            }
        }

        public bool Underline
        {
            get
            {
                return _underline;
            }
            set
            {
                _underline = value;
            }
        }

        public override bool Equals(object obj)
        {
            // The argument is cast straight to Font, so any other type throws
            // InvalidCastException, and null reaches the typed overload, where reading obj.Bold
            // throws.
            return this.Equals((Font)obj);
        }

        public bool Equals(Font obj)
        {
            // Color.Equals compares the name and kind of colour as well as the ARGB value, so a
            // named colour such as Color.Black differs from FromArgb(0, 0, 0); the font name
            // comparison is ordinal and case-sensitive.
            return _bold == obj.Bold &&
                   _color.Equals(obj.Color) &&
                   _italic == obj.Italic &&
                   _name == obj.Name &&
                   _size == obj.Size &&
                   _strikethrough == obj.Strikethrough &&
                   _subscript == obj.Subscript &&
                   _superscript == obj.Superscript &&
                   _underline == obj.Underline;
        }

        /// <summary>
        /// Only the first call sets the flag; nothing else is released.
        /// </summary>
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
