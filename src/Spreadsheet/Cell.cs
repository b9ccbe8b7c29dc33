using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    /// EN-US: A representation of a cell in a worksheet. 
    /// Use this class to return a single cell from a worksheet and manipulate it.   
    /// PT-BR: Uma representação de uma célula em uma planilha. 
    /// Utilize essa classe para retornar uma célula unica de uma planilha e manipula-lá.
    /// </summary>
    public class Cell : IDisposable
    {
        private CellBorder[] _borders = null;
        private int _columnID = -1;
        private List<CellComment> _comment = null;
        private List<CellConditionalFormulaFormatting> _conditionalFormulaFormating = null;
        private Font _font = new Font();
        private CellHorizontalAlignment _horizontalAlignment = CellHorizontalAlignment.Left;
        private CellFill _interior = new CellFill();
        private Boolean _isDisposed = false;
        private String _numberFormat = null;
        private int _rowID = -1;
        private object _value = null;
        private Nullable<long> _stringValueID = null;
        private List<Point> _validationList = null;
        private CellValueType _valueType = CellValueType.Text;
        private CellVerticalAlignment _verticalAlignment = CellVerticalAlignment.Bottom;
        private int _styleID = -1;

        /// <summary>
        /// EN-US: A representation of a cell in a worksheet. 
        /// Use this class to return a single cell from a worksheet and manipulate it. 
        /// PT-BR: Uma representação de uma célula em uma planilha.
        /// Utilize essa classe para retornar uma célula unica de uma planilha e manipula-lá.
        /// </summary>
        public Cell()
        {
            // The four slots are read by casting CellBorderLocation to int, so that enum's Bottom, Left,
            // Right and Top values must fall between 0 and 3. Every slot is filled, because
            // Dispose and GetAllColors read all four without null checks.
            this._borders = new CellBorder[4];

            this._borders[(int)CellBorderLocation.Left] = new CellBorder();
            this._borders[(int)CellBorderLocation.Top] = new CellBorder();
            this._borders[(int)CellBorderLocation.Right] = new CellBorder();
            this._borders[(int)CellBorderLocation.Bottom] = new CellBorder();

            // These lists start empty rather than null. The Has properties, IsOriginalState and
            // GetAllColors read them directly, so setting one to null makes those members throw.
            this._validationList = new List<Point>();
            this._conditionalFormulaFormating = new List<CellConditionalFormulaFormatting>();
            this._comment = new List<CellComment>();
        }

        /// <summary>
        /// EN-US: Gets or sets the border bottom of a cell. 
        /// PT-BR: Obtém ou configura a largura de borda inferior de uma célula.
        /// </summary>
        public CellBorder BorderBottom
        {
            get
            {
                return this._borders[(int)CellBorderLocation.Bottom];
            }

            set
            {
                this._borders[(int)CellBorderLocation.Bottom] = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the border left of a cell. 
        /// PT-BR: Obtém ou configura a largura de borda da esquerda de uma célula.
        /// </summary>
        public CellBorder BorderLeft
        {
            get
            {
                return this._borders[(int)CellBorderLocation.Left];
            }

            set
            {
                this._borders[(int)CellBorderLocation.Left] = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the border right of a cell. 
        /// PT-BR: Obtém ou configura a largura de borda da direita de uma célula.
        /// </summary>
        public CellBorder BorderRight
        {
            get
            {
                return this._borders[(int)CellBorderLocation.Right];
            }

            set
            {
                this._borders[(int)CellBorderLocation.Right] = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the border top of a cell. 
        /// PT-BR: Obtém ou configura a largura de borda superior de uma célula.
        /// </summary>
        public CellBorder BorderTop
        {
            get
            {
                return this._borders[(int)CellBorderLocation.Top];
            }

            set
            {
                this._borders[(int)CellBorderLocation.Top] = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the ID numeric of Column. 
        /// PT-BR: Obtém ou configura o ID númerico da coluna.
        /// </summary>
        public int ColumnID
        {
            get
            {
                return this._columnID;
            }

            internal set
            {
                this._columnID = value;
            }
        }

        /// <summary>
        /// EN-US: Represent a conditional fomulla format of cell. 
        /// PT-BR: Representa uma formatação condicional de formula de uma célula.
        /// </summary>
        public List<CellConditionalFormulaFormatting> ConditionalFormulaFormating
        {
            get
            {
                return this._conditionalFormulaFormating;
            }

            set
            {
                this._conditionalFormulaFormating = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets a representation of a font of a cell.
        /// PT-BR: Obtém ou configura uma representação da fonte de uma célula.
        /// </summary>
        public Font Font
        {
            get
            {
                return this._font;
            }

            set
            {
                this._font = value;
            }
        }

        /// <summary>
        /// EN-US: Returns a boolean value if cell has any comment.
        /// PT-BR: Retorna um valor boleano se a célula tiver qualquer comentário.
        /// </summary>
        public Boolean HasComments
        {
            get
            {
                return _comment.Count > 0;
            }
        }

        /// <summary>
        /// EN-US: Returns a boolean value if cell has any conditional fomulla formatting.
        /// PT-BR: Retorna um valor boleano se a célula tiver qualquer formatação de condicional de fomulla.
        /// </summary>
        public Boolean HasConditionalFormulaFormatting
        {
            get
            {
                return _conditionalFormulaFormating.Count > 0;
            }
        }

        /// <summary>
        /// EN-US: Returns a boolean value if cell has any validation list.
        /// PT-BR: Retorna um valor boleano se a célula tiver qualquer lista de validação.
        /// </summary>
        public Boolean HasValidationList
        {
            get
            {
                return _validationList.Count > 0;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the horizontal alignment in the cell. 
        /// PT-BR: Obtém ou configura o alinhamento horizontal da célula.
        /// </summary>
        public CellHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return this._horizontalAlignment;
            }

            set
            {
                this._horizontalAlignment = value;
            }
        }

        /// <summary>
        /// EN-US: Returns the identification of the cell.
        /// PT-BR: Retorna a identificação da célula.
        /// </summary>
        public String ID
        {
            get
            {
                // RowID and ColumnID are zero-based, and ParseCellName adds 1 to each. A cell
                // whose IDs are still -1 gets the ID "0".
                return this.ParseCellName(this.RowID, this.ColumnID);
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the Background of a cell.
        /// PT-BR: Obtém ou configura o Background de uma célula.
        /// </summary>
        public CellFill Interior
        {
            get
            {
                return this._interior;
            }

            set
            {
                this._interior = value;
            }
        }

        /// <summary>
        /// EN-US: Informs that the cell object is disposed.
        /// PT-BR: Informa se o objeto da Célula foi descartado.
        /// </summary>
        public Boolean IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the number format of a cell.
        /// PT-BR: Obtém ou configura o formato de número de uma célula.
        /// </summary>
        public String NumberFormat
        {
            get
            {
                return this._numberFormat;
            }

            set
            {
                this._numberFormat = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the ID numeric of Row. 
        /// PT-BR: Obtém ou configura o ID númerico da linha.
        /// </summary>
        public int RowID
        {
            get
            {
                return this._rowID;
            }

            internal set
            {
                this._rowID = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the value of a cell as an object.
        /// PT-BR: Obtém ou configura o valor da célula como um objeto.
        /// </summary>
        public object Value
        {
            get
            {
                // This getter never returns null: an unset value reads as an empty string.
                // IsOriginalState checks the field itself and still sees null.
                object ret = "";

                if (this._value != null)
                {
                    ret = this._value;
                }

                return ret;
            }

            set
            {
                this._value = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the value type of cell.
        /// PT-BR: Obtém ou configura o tipo de valor da célula.
        /// </summary>
        public CellValueType ValueType
        {
            get
            {
                return this._valueType;
            }

            set
            {
                this._valueType = value;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the vertical alignment a cell.
        /// PT-BR: Obtém ou configura o alinhamento vertical da célula.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment
        {
            get
            {
                return this._verticalAlignment;
            }

            set
            {
                this._verticalAlignment = value;
            }
        }

        /// <summary>
        /// EN-US: Expression of validation list.
        /// PT-BR: Expressão da lista de validação.
        /// </summary>
        internal String ValidationListExpression
        {
            get
            {
                String ret = null;

                if (this._validationList.Count > 0)
                {
                    // Only the first and last points are used, in the order they were added, not
                    // the smallest and largest. Points (0, 0) then (0, 4) give "A1:A5". Y is
                    // passed as the row and X as the column. An empty list yields null.
                    ret = String.Format("{0}:{1}", this.ParseCellName(this._validationList[0].Y, this._validationList[0].X), this.ParseCellName(this._validationList[this._validationList.Count - 1].Y, this._validationList[this._validationList.Count - 1].X));
                }

                return ret;
            }
        }

        /// <summary>
        /// EN-US: Gets or sets the validation list of a cell.
        /// PT-BR: Obtém ou configura a lista de validação de uma célula.
        /// </summary>
        internal List<Point> ValidationList
        {
            get
            {
                return this._validationList;
            }

            set
            {
                this._validationList = value;
            }
        }

        internal CellBorder[] Borders
        {
            get
            {
                return this._borders;
            }

            set
            {
                this._borders = value;
            }
        }

        internal List<CellComment> Comment
        {
            get
            {
                return this._comment;
            }

            set
            {
                this._comment = value;
            }
        }

        internal Nullable<long> StringValueID
        {
            get
            {
                return this._stringValueID;
            }

            set
            {
                this._stringValueID = value;
            }
        }

        internal int StyleID
        {
            get
            {
                return this._styleID;
            }

            set
            {
                this._styleID = value;
            }
        }

        /// <summary>
        /// True only while every part still matches its default: empty lists; Left and Bottom
        /// alignment; the Text value type; null value, number format and string ID; and borders,
        /// font and fill that compare equal to fresh instances. Any exception during the checks
        /// counts as changed.
        /// </summary>
        internal Boolean IsOriginalState
        {
            get
            {
                Boolean ret = true;

                try
                {
                    if (ret == true && this._borders[(int)CellBorderLocation.Left] != new CellBorder() || this._borders[(int)CellBorderLocation.Top] != new CellBorder() || this._borders[(int)CellBorderLocation.Right] != new CellBorder() || this._borders[(int)CellBorderLocation.Bottom] != new CellBorder())
                    {
                        ret = false;
                    }

                    if (ret == true && this._comment.Count > 0)
                    {
                        ret = false;
                    }

                    if (ret == true && this._conditionalFormulaFormating.Count > 0)
                    {
                        ret = false;
                    }

                    if (ret == true && this._font != new Font())
                    {
                        ret = false;
                    }

                    if (ret == true && this._horizontalAlignment != CellHorizontalAlignment.Left)
                    {
                        ret = false;
                    }

                    if (ret == true && this._interior != new CellFill())
                    {
                        ret = false;
                    }

                    if (ret == true && this._numberFormat != null)
                    {
                        ret = false;
                    }

                    if (ret == true && this._value != null)
                    {
                        ret = false;
                    }

                    if (ret == true && this._stringValueID != null)
                    {
                        ret = false;
                    }

                    if (ret == true && this._validationList.Count > 0)
                    {
                        ret = false;
                    }

                    if (ret == true && this._valueType != CellValueType.Text)
                    {
                        ret = false;
                    }

                    if (ret == true && this._verticalAlignment != CellVerticalAlignment.Bottom)
                    {
                        ret = false;
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// EN-US: Add cell to list of cell for comment. 
        /// PT-BR: Acabe a célula para lista de célula para comentário.
        /// </summary>
        /// <param name="Text">EN-US: Text of comment.PT-BR: Texto do comentário.</param>
        public void AddCommentLine(String Text)
        {
            try
            {
                this._comment.Add(new CellComment() { Text = Text });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Add cell to list of cell for comment. 
        /// PT-BR: Acabe a célula para lista de célula para comentário.
        /// </summary>
        /// <param name="Comment">EN-US: SCellComment to add in a range list.PT-BR: SCellComment para acrescentar a lista de intervalo.</param>
        public void AddCommentLine(CellComment Comment)
        {
            try
            {
                this._comment.Add(Comment);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Add cell to list of validation. 
        /// PT-BR: Acabe a célula para lista de validação.
        /// </summary>
        /// <param name="CellID">ID numeric of cell to add in a range list.</param>
        public void AddToValidationList(String CellID)
        {
            try
            {
                // The same cell can be added more than once; duplicates are kept.
                this._validationList.Add(ParseCellPosition(CellID).Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Add cell to list of validation. 
        /// PT-BR: Acabe a célula para lista de validação.
        /// </summary>
        /// <param name="RowID">ID numeric of cell to add in a range list.</param>
        /// <param name="ColumnID">ID numeric of coluno to add in a range list.</param>
        public void AddToValidationList(Int32 RowID, Int32 ColumnID)
        {
            try
            {
                // Point takes the column first, so the arguments are swapped. This keeps X as the
                // column and Y as the row, matching ParseCellPosition.
                this._validationList.Add(new Point(ColumnID, RowID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Releases the resources allocated by cell instance.
        /// PT-BR: Libera os recursos alocados pela célula atual.
        /// </summary>
        public void Dispose()
        {
            // Calls after the first do nothing. Every border, comment and formatting item must be
            // non-null, because each one is disposed without a check.
            if (!this._isDisposed)
            {
                if (this._borders != null)
                {
                    foreach (CellBorder border in this._borders)
                    {
                        border.Dispose();
                    }
                }

                if (this._comment != null)
                {
                    foreach (CellComment comment in this._comment)
                    {
                        comment.Dispose();
                    }
                }

                if (this._conditionalFormulaFormating != null)
                {
                    foreach (CellConditionalFormulaFormatting item in this._conditionalFormulaFormating)
                    {
                        item.Dispose();
                    }
                }

                if (this._font != null)
                {
                    this._font.Dispose();
                }

                if (this._interior != null)
                {
                    this._interior.Dispose();
                }

                GC.SuppressFinalize(this);
                this._isDisposed = true;
            }
        }

        /// <summary>
        /// EN-US: Remove a comment line from the cell. 
        /// PT-BR: Remove uma linha de comentário da célula.
        /// </summary>
        /// <param name="Text">Text of comment.</param>
        public void RemoveCommentLine(String Text)
        {
            int index = -1;

            try
            {
                // Only the first comment whose text matches exactly, including case, is removed.
                index = this._comment.FindIndex(item => item.Text == Text);

                if (index > -1)
                {
                    this._comment.RemoveAt(index);
                }
                else
                {
                    throw new Exception(String.Format("EN-US: There is no comment in this cell with the text \"{0}\".\r\nPT-BR: Não existe um comentário nesta celula com o Texto \"{0}\"", Text));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Remove cell from list of validation. 
        /// PT-BR: Remove a célula da lista de validação.
        /// </summary>
        /// <param name="CellID">ID numeric of cell to remove from a range list.</param>
        public void RemoveFromValidationList(String CellID)
        {
            try
            {
                // List.Remove drops only the first equal point. When none is found it returns
                // false without any error, unlike RemoveCommentLine, which throws. Removing the
                // first or last point changes ValidationListExpression.
                this._validationList.Remove(ParseCellPosition(CellID).Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Remove cell from list of validation. 
        /// PT-BR: Remove a célula da lista de validação.
        /// </summary>
        /// <param name="RowID">ID numeric of cell to remove from a range list.</param>
        /// <param name="ColumnID">ID numeric of coluno to remove from a range list.</param>
        public void RemoveFromValidationList(Int32 RowID, Int32 ColumnID)
        {
            try
            {
                this._validationList.Remove(new Point(ColumnID, RowID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Sets the value and the type of value of a cell.
        /// PT-BR: Define o valor e o tipo do valor de uma célula.
        /// </summary>
        public void SetValue(object Value, CellValueType ValueType)
        {
            // error starts as true, so types other than Numeric are stored without any check. For
            // Numeric, error holds the TryParse result.
            Boolean error = true;
            Decimal try_parse = 0;

            try
            {
                if (ValueType == CellValueType.Numeric)
                {
                    // Decimal.TryParse uses the current culture, so whether "1,5" parses depends
                    // on the thread settings. A null Value throws here when the type is Numeric.
                    // The parsed number is discarded and the original object is stored.
                    error = Decimal.TryParse(Value.ToString(), out try_parse);
                    if (!error)
                    {
                        throw new Exception(String.Format("EN-US: The \"{0}\" value isn't a numeric value.\r\nPT-BR: O valor \"{0}\" não é um valor numérico.", Value));
                    }
                }

                // Value and ValueType are set together, and only after the check, so a failed
                // numeric check leaves the cell unchanged.
                if (error)
                {
                    this.Value = Value;
                    this.ValueType = ValueType;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Collects each distinct colour once, in the order first seen: borders, font, the four
        /// fill colours, then the colours of each conditional formatting. Color equality compares
        /// the name state as well as the ARGB value, so Color.Red and Color.FromArgb(255, 0, 0) are
        /// both kept.
        /// </summary>
        internal List<Color> GetAllColors()
        {
            List<Color> ret = null;

            try
            {
                ret = new List<Color>();

                // Verify all cell colors.
                // Find a content edges.
                foreach (CellBorder border in this._borders)
                {
                    if (!ret.Exists(item => item == border.Color))
                    {
                        ret.Add(border.Color);
                    }
                }

                // Find a font color.
                if (!ret.Exists(item => item == this._font.Color))
                {
                    ret.Add(this._font.Color);
                }

                // Find a interior decoration.
                if (!ret.Exists(item => item == this._interior.BackColorOne))
                {
                    ret.Add(this._interior.BackColorOne);
                }

                if (!ret.Exists(item => item == this._interior.BackColorTwo))
                {
                    ret.Add(this._interior.BackColorTwo);
                }

                if (!ret.Exists(item => item == this._interior.BackColorThree))
                {
                    ret.Add(this._interior.BackColorThree);
                }

                if (!ret.Exists(item => item == this._interior.OverColorDecoration))
                {
                    ret.Add(this._interior.OverColorDecoration);
                }

                // Verify all conditional fomulla format
                foreach (CellConditionalFormulaFormatting cff in this._conditionalFormulaFormating)
                {
                    // Find a content edges.
                    foreach (CellBorder border in cff.Borders)
                    {
                        // The interior colours are checked once per border here. The Exists test
                        // keeps repeats out of the list.
                        if (!ret.Exists(item => item == border.Color))
                        {
                            ret.Add(border.Color);
                        }

                        // Find a interior decoration.
                        if (!ret.Exists(item => item == cff.Interior.BackColorOne))
                        {
                            ret.Add(cff.Interior.BackColorOne);
                        }

                        if (!ret.Exists(item => item == cff.Interior.BackColorTwo))
                        {
                            ret.Add(cff.Interior.BackColorTwo);
                        }

                        if (!ret.Exists(item => item == cff.Interior.BackColorThree))
                        {
                            ret.Add(cff.Interior.BackColorThree);
                        }

                        if (!ret.Exists(item => item == cff.Interior.OverColorDecoration))
                        {
                            ret.Add(cff.Interior.OverColorDecoration);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Equal only when both lists have the same length and match item by item, in the same
        /// order, using each item's Equals. Two empty lists are equal. A null argument throws.
        /// </summary>
        internal Boolean ConditionalFormulaFormattingEquals(List<CellConditionalFormulaFormatting> obj)
        {
            int item = 0;
            Boolean ret = true;

            try
            {
                if (this._conditionalFormulaFormating.Count != obj.Count)
                {
                    ret = false;
                }
                else
                {
                    // The loop stops at the first mismatch.
                    while (item < this._conditionalFormulaFormating.Count && ret == true)
                    {
                        if (!this._conditionalFormulaFormating[item].Equals(obj[item]))
                        {
                            ret = false;
                        }

                        item++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Maps 1 to 26 onto "A" to "Z". Any other value, including 0 and negative numbers, gives
        /// an empty string. ParseCellName relies on this to drop leading zero digits.
        /// </summary>
        private String GetLetterByPosition(Decimal Position)
        {
            String ret = null;
            long index = 0;

            try
            {
                // Convert.ToInt64 rounds a fractional Decimal to the nearest whole number, with
                // halves going to the even neighbour, so callers pass whole values.
                index = Convert.ToInt64(Position);

                switch (index)
                {
                    case 1:
                        ret = "A";
                        break;
                    case 2:
                        ret = "B";
                        break;
                    case 3:
                        ret = "C";
                        break;
                    case 4:
                        ret = "D";
                        break;
                    case 5:
                        ret = "E";
                        break;
                    case 6:
                        ret = "F";
                        break;
                    case 7:
                        ret = "G";
                        break;
                    case 8:
                        ret = "H";
                        break;
                    case 9:
                        ret = "I";
                        break;
                    case 10:
                        ret = "J";
                        break;
                    case 11:
                        ret = "K";
                        break;
                    case 12:
                        ret = "L";
                        break;
                    case 13:
                        ret = "M";
                        break;
                    case 14:
                        ret = "N";
                        break;
                    case 15:
                        ret = "O";
                        break;
                    case 16:
                        ret = "P";
                        break;
                    case 17:
                        ret = "Q";
                        break;
                    case 18:
                        ret = "R";
                        break;
                    case 19:
                        ret = "S";
                        break;
                    case 20:
                        ret = "T";
                        break;
                    case 21:
                        ret = "U";
                        break;
                    case 22:
                        ret = "V";
                        break;
                    case 23:
                        ret = "W";
                        break;
                    case 24:
                        ret = "X";
                        break;
                    case 25:
                        ret = "Y";
                        break;
                    case 26:
                        ret = "Z";
                        break;
                    default:
                        ret = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Parses a range such as "B2:D5" into zero-based start and end points, here (1, 1) and (3,
        /// 4). The method either returns true or throws. A string with no ':' is rejected with an
        /// exception.
        /// </summary>
        internal static Boolean OutputRange(String RangeIDs, out Point? StartPosition, out Point? EndPosition)
        {
            Boolean ret = false;
            Boolean error = true;
            String start = null;
            String end = null;
            Point? start_out = null;
            Point? end_out = null;
            String[] vector_multi_range = null;

            try
            {
                StartPosition = null;
                EndPosition = null;

                if (!RangeIDs.Contains(":"))
                {
                    error = false;
                    throw new Exception(String.Format("EN-US: Invalid Range of IDs \"{0}\".\r\nPT-BR: Dimensão de IDs inválido \"{0}\" .", RangeIDs));
                }

                // Spaces separate several ranges, as in "A1:B2 D4". Each piece may be a range or a
                // single cell; a single cell serves as both its own start and end.
                if (RangeIDs.Contains(":") && RangeIDs.Contains(" ") && error == true)
                {
                    // The string has a multiple range.

                    vector_multi_range = RangeIDs.Split(new Char[] { ' ' });

                    foreach (String item in vector_multi_range)
                    {
                        // A piece that fails to parse is skipped silently and the remaining pieces
                        // are still read. This includes the empty pieces left by repeated spaces.
                        try
                        {

                            if (!item.Contains(":"))
                            {
                                // The string doenn't have have a character splitter(":").

                                start = item.Trim();
                                end = item.Trim();
                            }
                            else
                            {
                                // The string has have a character splitter(":").

                                start = item.Trim().Substring(0, item.Trim().IndexOf(":"));
                                end = item.Trim().Substring(item.Trim().IndexOf(":") + 1);
                            }

                            start_out = ParseCellPosition(start);
                            end_out = ParseCellPosition(end);

                            // A later piece lowers StartPosition where its start has a smaller X
                            // or a smaller Y, and raises EndPosition where its end has a larger X
                            // or a larger Y, so the outputs bound every piece.
                            if (StartPosition != null && EndPosition != null)
                            {
                                // Verify the start and end interval.
                                if (start_out.Value.X < StartPosition.Value.X || start_out.Value.Y < StartPosition.Value.Y)
                                {
                                    StartPosition = new Point(Math.Min(start_out.Value.X, StartPosition.Value.X), Math.Min(start_out.Value.Y, StartPosition.Value.Y));
                                }

                                if (end_out.Value.X > EndPosition.Value.X || end_out.Value.Y > EndPosition.Value.Y)
                                {
                                    EndPosition = new Point(Math.Max(end_out.Value.X, EndPosition.Value.X), Math.Max(end_out.Value.Y, EndPosition.Value.Y));
                                }
                            }
                            else
                            {
                                // The first piece that parses sets both outputs.
                                StartPosition = start_out;
                                EndPosition = end_out;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    ret = true;
                }
                else
                {
                    // The text is split at the first ':' only. A trailing colon, as in "A1:",
                    // leaves an empty end address, and parsing it throws.
                    if (RangeIDs.Contains(":") && error == true)
                    {
                        // The string has a simple range CellStart + ":" + CellEnd .

                        start = RangeIDs.Substring(0, RangeIDs.IndexOf(":"));
                        end = RangeIDs.Substring(RangeIDs.IndexOf(":") + 1);
                        StartPosition = ParseCellPosition(start);
                        EndPosition = ParseCellPosition(end);

                        ret = true;
                    }

                    if (!RangeIDs.Contains(":") && error == true)
                    {
                        // The string has a special range of a cell position.

                        start = RangeIDs;
                        end = RangeIDs;
                        StartPosition = ParseCellPosition(start);
                        EndPosition = ParseCellPosition(end);

                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Converts zero-based row and column indices to an address such as "A1". Both are
        /// incremented first, so RowID 0 with ColumnID 0 gives "A1", and RowID 4 with ColumnID 27
        /// gives "AB5".
        /// </summary>
        private String ParseCellName(int RowID, int ColumnID)
        {
            String ret = null;

            Decimal get_char_exp1 = 0;
            Decimal get_char_exp2 = 0;
            Decimal get_char_exp3 = 0;
            Decimal get_char_exp4 = 0;
            try
            {

                RowID++;
                ColumnID++;

                get_char_exp4 = ColumnID;

                // One-based columns 1 to 26 need a single letter. Above that, the number is split
                // into base-26 digits, from exp1 (the second-to-last letter) up to exp3.
                if (get_char_exp4 > 26)
                {
                    // When the one-based column is not a multiple of 26, the last letter is the
                    // column minus 26 times the truncated quotient. For 28, exp1 = 1 gives "A",
                    // then 28 - 26 = 2 gives "B", so the result is "AB". For 703, exp1 = 27 and
                    // exp2 = 1, which gives "AAA".
                    if ((get_char_exp4 % 26) > 0)
                    {
                        get_char_exp1 = Math.Truncate(get_char_exp4 / 26);

                        if (get_char_exp1 > 26)
                        {
                            get_char_exp2 = Math.Truncate((get_char_exp1 - 1) / 26);
                        }

                        if (get_char_exp2 > 26)
                        {
                            get_char_exp3 = Math.Truncate(get_char_exp2 / 26);
                        }

                        // Higher digits that are not needed stay at 0. GetLetterByPosition maps 0
                        // to an empty string, so those digits add no letter.
                        ret = this.GetLetterByPosition(get_char_exp3);
                        ret += this.GetLetterByPosition(get_char_exp2 - (get_char_exp3 * 26));
                        ret += this.GetLetterByPosition(get_char_exp1 - (get_char_exp2 * 26));
                        ret += this.GetLetterByPosition(get_char_exp4 - (get_char_exp1 * 26));
                    }
                    else
                    {
                        // A multiple of 26 has to end in "Z", not in a zero digit, so one 26 is
                        // taken out before dividing. For 52, exp1 = (52 - 26) / 26 = 1 gives "A",
                        // then 52 - 26 = 26 gives "Z", so the result is "AZ". For 702, exp1 = 26,
                        // which gives "ZZ".
                        get_char_exp1 = Math.Truncate((get_char_exp4 - 26) / 26);

                        if (get_char_exp1 > 26)
                        {
                            get_char_exp2 = Math.Truncate((get_char_exp1 - 1) / 26);
                        }

                        if (get_char_exp2 > 26)
                        {
                            get_char_exp3 = Math.Truncate(get_char_exp2 / 26);
                        }

                        ret = this.GetLetterByPosition(get_char_exp3);
                        ret += this.GetLetterByPosition(get_char_exp2 - (get_char_exp3 * 26));
                        ret += this.GetLetterByPosition(get_char_exp1 - (get_char_exp2 * 26));
                        ret += this.GetLetterByPosition(get_char_exp4 - (get_char_exp1 * 26));
                    }
                }
                else
                {
                    ret = this.GetLetterByPosition(get_char_exp4);
                }

                // The one-based row number is appended as plain decimal digits.
                ret += RowID;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Parses an address such as "$C$5" into a zero-based Point, with X as the column and Y as
        /// the row; here the result is (2, 4). Letters and digits are collected wherever they
        /// appear, so "5C" gives the same result as "C5".
        /// </summary>
        internal static Point? ParseCellPosition(String CellID)
        {
            Point? ret = null;
            Int32 row_id = 0;
            Int32 column_id = 0;
            Char[] letters = null;

            // An address without digits makes Convert.ToInt32 throw a FormatException. A row of 0
            // becomes -1. A digit string above Int32.MaxValue throws an OverflowException.
            try
            {
                // Remove '$' symbol.
                CellID = CellID.Replace("$", "");

                // Parse Letters.
                letters = CellID.Where(Char.IsLetter).ToArray();

                // Parse Numbers.
                row_id = Convert.ToInt32(new String(CellID.Where(Char.IsNumber).ToArray())) - 1;

                // Parse Column.
                column_id = ParseColumnPosition(letters);

                // Point takes the column first, so X is the column and Y is the row everywhere in
                // this class.
                ret = new Point(column_id, row_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        internal static int ParseColumnPosition(char[] Letters)
        {
            Int32 ret = 0;

            try
            {
                ret = ParseColumnPosition(new String(Letters));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Reads column letters as a bijective base-26 number and returns a zero-based index. "A"
        /// gives 0, "Z" gives 25, and "AB" gives (1 × 26 + 2) - 1 = 27, which matches
        /// ParseCellName.
        /// </summary>
        internal static int ParseColumnPosition(String Letter)
        {
            Int32 ret = 0;
            char[] letters = null;

            try
            {
                // Parse Letters.
                letters = Letter.Where(Char.IsLetter).ToArray();

                for (Int32 i = 0; i < letters.Length; i++)
                {
                    ret *= 26;
                    // Letters must be uppercase. The offset is taken from 'A', so a lowercase 'a'
                    // counts as 33 instead of 1.
                    ret += (letters[i] - 'A' + 1);
                }

                // If there are no letters at all, the result is -1.
                ret--;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
    }
}
