using System;
using System.Drawing;

namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    /// EN-US: One side of a cell border: its line style and colour.
    /// PT-BR: Um lado da borda de uma célula: seu estilo de linha e cor.
    /// </summary>
    public class CellBorder : IDisposable
    {
        private Color _color = Color.FromArgb(0, 0, 0);
        private bool _isDisposed = false;
        private CellBorderStyle _style = CellBorderStyle.None;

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

        public CellBorderStyle Style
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

        public override bool Equals(object obj)
        {
            return this.Equals((CellBorder)obj);
        }

        public bool Equals(CellBorder obj)
        {
            return _style == obj.Style && _color.Equals(obj.Color);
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
