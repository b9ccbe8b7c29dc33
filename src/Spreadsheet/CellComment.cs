/*
 * Holds the text, author and font settings of one cell comment. Most properties store what they
 * are given, and two setters validate. FontName accepts only a font family installed on the
 * running machine and stores that family's own spelling; Size accepts whole points from 1 to 409.
 * Invalid values throw a plain Exception carrying an English and a Portuguese message. Defaults
 * are Arial at size 10, in an opaque color with all RGB components zero, without bold, italic or
 * underline; the default font name is never checked against installed fonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    /// This class sets the values of comments to be used on a XLSX document.
    /// </summary>
    public class CellComment : IDisposable
    {
        #region Members

        /// <summary>
        /// Author and Text start null until set; nothing here validates them.
        /// </summary>
        private string _author = null;
        private bool _bold = false;        
        /// <summary>
        /// FromArgb with three arguments sets full alpha.
        /// </summary>
        private Color _color = Color.FromArgb(0, 0, 0);
        private bool _isDisposed = false;
        private bool _italic = false;        
        private string _fontName = "Arial";
        private int _size = 10;
        private string _text = null;
        private bool _underline = false;
        #endregion

        #region Properties
        public string Author
        {
            get
            {
                return this._author;
            }
            set
            {
                this._author = value;
            }
        }

        public bool Bold
        {
            get
            {
                return this._bold;
            }
            set
            {
                this._bold = value;
            }
        }       

        public Color Color
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }

        public bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        public bool Italic
        {
            get
            {
                return this._italic;
            }
            set
            {
                this._italic = value;
            }
        }     

        /// <summary>
        /// The lookup is case-insensitive: setting "arial" finds the installed family named Arial
        /// and stores Arial, so the getter may return different casing than was set. The first
        /// matching family wins. A null value throws as soon as it is compared with an installed
        /// family, and the old font name stays in place on any failure.
        /// </summary>
        public string FontName
        {
            get
            {
                return this._fontName;
            }
            set
            {
                List<FontFamily> families = null;
                FontFamily family = null;

                try
                {
                    families = new List<FontFamily>();
                    families.AddRange(FontFamily.Families);
                    family = families.Find(item => item.Name.ToLower() == value.ToLower());
                    if(family == null)
                    {
                        throw new Exception(string.Format("EN-US: \"{0}\" is not a valid font name or is not installed in this computer.\r\nPT-BR: \"{0}\" não é um nome válido de fonte, ou a mesma não está installada neste computador", value));
                    }
                    else
                    {
                        this._fontName = family.Name;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // The families are copies made for this lookup, so each one is released.
                    families.ForEach(item => item.Dispose());
                }
            }
        }

        public int Size
        {
            get
            {
                return this._size;
            }
            set
            {
                // Both bounds are inclusive: 1 and 409 are accepted, while 0 or 410 throws and
                // leaves the previous size unchanged.
                if (value < 1 || value > 409)
                {
                    throw new Exception(string.Format("EN-US: The \"{0}\" is not a valid font size, it must be between 1 and 409.\r\nPT-BR: O Tamnho \"{0}\" não é um Tamanho de Fonte válido, ele deve ser de 1 a 409.", value));
                }
                else
                {
                    this._size = value;
                }
            }
        }

        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        public bool Underline
        {
            get
            {
                return this._underline;
            }
            set
            {
                this._underline = value;
            }
        }
        #endregion
        
        #region IDisposable Implementation

        /// <summary>
        /// Only sets the flag; the comment holds no child objects to release, and repeat calls do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }


        #endregion // IDisposable Implementation
    }
}
