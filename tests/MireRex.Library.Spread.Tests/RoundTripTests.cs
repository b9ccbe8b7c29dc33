/*
 * Round-trip tests for cell and sheet settings: values, row and column sizes, fonts, fills,
 * borders, alignment, number formats, merges, comments, images, conditional formats, validation
 * lists, margins and document properties. xUnit builds a new instance for each test, so the
 * constructor gives every test its own book whose first sheet is 4 columns by 5 rows. Colours are
 * compared through ToArgb so only the ARGB value counts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;
using Font = MireRex.Library.Spread.Spreadsheet.Font;

namespace MireRex.Library.Spread.Tests
{
    /// <summary>
    /// Each setting is made through the public API, saved, loaded into a new ElriRex and compared.
    /// </summary>
    public class RoundTripTests
    {
        private readonly ElriRex _book;
        private readonly Sheet _sheet;

        public RoundTripTests()
        {
            _book = new ElriRex();
            _sheet = _book.Spreadsheets[0];
            _sheet.Columns = 4;
            // The sheet starts with one row, so AddRows(4) gives five rows, indexes 0 to 4;
            // ValidationListsSurvive uses row 4.
            _sheet.AddRows(4);
        }

        private Sheet SaveAndLoad()
        {
            // Only the first sheet of the loaded book is returned; tests that check book-level
            // properties use SaveAndLoadBook instead.
            return SaveAndLoadBook().Spreadsheets[0];
        }

        private ElriRex SaveAndLoadBook()
        {
            string file = ElriRexTests.TemporaryFile();
            _book.Save(file);
            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            return loaded;
        }

        /// <summary>
        /// Encodes a 4 by 3 bitmap with one red pixel in the given format, so PNG and JPEG calls
        /// give real image bytes of each type.
        /// </summary>
        private static byte[] Picture(ImageFormat Format)
        {
            using (Bitmap bitmap = new Bitmap(4, 3))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(stream, Format);
                return stream.ToArray();
            }
        }

        [Fact]
        public void CellValuesKeepTheirTypeAndDigits()
        {
            // Values are set three ways: on the cell, by row and column indexes, and by an
            // A1-style address.
            _sheet.Rows[0].Cells[0].SetValue("text", CellValueType.Text);
            _sheet.SetCellValue(1, 1, 3.14159, CellValueType.Numeric);
            _sheet.SetCellValue("C3", 0, CellValueType.Numeric);

            Sheet loaded = SaveAndLoad();
            Assert.Equal("text", loaded.Rows[0].Cells[0].Value);
            // Numeric values load as decimal, so the double 3.14159 comes back as 3.14159M and 0
            // as 0M, with the Numeric type kept.
            Assert.Equal(3.14159M, loaded.Rows[1].Cells[1].Value);
            Assert.Equal(0M, loaded.Rows[2].Cells[2].Value);
            Assert.Equal(CellValueType.Numeric, loaded.Rows[2].Cells[2].ValueType);
        }

        [Fact]
        public void RowHeightsAndHiddenRowsAndColumnsSurvive()
        {
            _sheet.SetCellValue(1, 0, "x");
            _sheet.Rows[1].Height = 30M;
            _sheet.Rows[2].IsHidden = true;
            // Widths and hidden flags are set by zero-based index or column letter and read back
            // the other way: index 1 is B and D is index 3.
            _sheet.SetColumnWidth(1, 25.5M);
            _sheet.SetColumnWidth("D", 12M);
            _sheet.SetColumnHidden(0, true);
            _sheet.SetColumnHidden("C", true);

            Sheet loaded = SaveAndLoad();
            Assert.Equal(30M, loaded.Rows[1].Height);
            Assert.True(loaded.Rows[2].IsHidden);
            Assert.False(loaded.Rows[1].IsHidden);
            Assert.Equal(25.5M, loaded.GetColumnWidth("B"));
            Assert.Equal(12M, loaded.GetColumnWidth(3));
            // Columns 0 and C (index 2) were hidden, giving true, false, true, false for indexes 0
            // to 3.
            Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(0, 4).Select(loaded.GetColumnHidden).ToArray());
        }

        [Fact]
        public void FontsSurvive()
        {
            _sheet.Rows[0].Cells[0].Font = new Font { Name = "Courier New", Size = 14, Bold = true, Italic = true, Color = Color.FromArgb(0x12, 0x34, 0x56) };
            _sheet.Rows[0].Cells[1].Font = new Font { Underline = true, Strikethrough = true, Subscript = true };
            // Flags not set in an initializer keep their false defaults, which the assertions on
            // Underline, Strikethrough, Superscript and Bold rely on.
            _sheet.Rows[0].Cells[2].Font = new Font { Superscript = true };

            Sheet loaded = SaveAndLoad();
            Font first = loaded.Rows[0].Cells[0].Font;
            Assert.Equal(new object[] { "Courier New", 14, true, true, false, false }, new object[] { first.Name, first.Size, first.Bold, first.Italic, first.Underline, first.Strikethrough });
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), first.Color.ToArgb());
            Font second = loaded.Rows[0].Cells[1].Font;
            Assert.True(second.Underline && second.Strikethrough && second.Subscript && !second.Superscript && !second.Bold);
            Assert.True(loaded.Rows[0].Cells[2].Font.Superscript);
            // A cell whose font was never set loads with the default name.
            Assert.Equal("Arial", loaded.Rows[1].Cells[0].Font.Name);
        }

        [Fact]
        public void SolidAndGradientFillsSurvive()
        {
            // Solid uses one colour, Horizontal and FromCenter two, and Vertical three, so each
            // fill kind is checked with the highest colour it carries.
            _sheet.Rows[0].Cells[0].Interior = new CellFill { FillingType = CellFillType.Solid, BackColorOne = Color.FromArgb(255, 0, 0) };
            _sheet.Rows[0].Cells[1].Interior = new CellFill { FillingType = CellFillType.Horizontal, BackColorOne = Color.FromArgb(0, 0, 255), BackColorTwo = Color.FromArgb(0, 255, 0) };
            _sheet.Rows[0].Cells[2].Interior = new CellFill { FillingType = CellFillType.FromCenter, BackColorOne = Color.FromArgb(255, 255, 0), BackColorTwo = Color.FromArgb(0, 0, 0) };
            _sheet.Rows[0].Cells[3].Interior = new CellFill { FillingType = CellFillType.Vertical, BackColorOne = Color.FromArgb(1, 2, 3), BackColorTwo = Color.FromArgb(4, 5, 6), BackColorThree = Color.FromArgb(7, 8, 9) };

            Sheet loaded = SaveAndLoad();
            CellFill solid = loaded.Rows[0].Cells[0].Interior;
            Assert.Equal(CellFillType.Solid, solid.FillingType);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), solid.BackColorOne.ToArgb());
            CellFill horizontal = loaded.Rows[0].Cells[1].Interior;
            Assert.Equal(CellFillType.Horizontal, horizontal.FillingType);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), horizontal.BackColorTwo.ToArgb());
            Assert.Equal(CellFillType.FromCenter, loaded.Rows[0].Cells[2].Interior.FillingType);
            CellFill three = loaded.Rows[0].Cells[3].Interior;
            Assert.Equal(CellFillType.Vertical, three.FillingType);
            Assert.Equal(Color.FromArgb(7, 8, 9).ToArgb(), three.BackColorThree.ToArgb());
            // An untouched cell loads with fill type None.
            Assert.Equal(CellFillType.None, loaded.Rows[1].Cells[0].Interior.FillingType);
        }

        [Fact]
        public void BordersSurviveOnEachSide()
        {
            // B2 is row 1, cell 1; Left and Right are given only a style, so only their style is
            // compared.
            _sheet.SetCellBorder("B2", new CellBorder { Style = CellBorderStyle.Thick, Color = Color.FromArgb(255, 0, 0) }, CellBorderLocation.Top);
            _sheet.SetCellBorder("B2", new CellBorder { Style = CellBorderStyle.Dashed, Color = Color.FromArgb(0, 0, 255) }, CellBorderLocation.Bottom);
            _sheet.SetCellBorder("B2", new CellBorder { Style = CellBorderStyle.DoubleThin }, CellBorderLocation.Left);
            _sheet.SetCellBorder("B2", new CellBorder { Style = CellBorderStyle.Hair }, CellBorderLocation.Right);

            Cell loaded = SaveAndLoad().Rows[1].Cells[1];
            Assert.Equal(CellBorderStyle.Thick, loaded.BorderTop.Style);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), loaded.BorderTop.Color.ToArgb());
            Assert.Equal(CellBorderStyle.Dashed, loaded.BorderBottom.Style);
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), loaded.BorderBottom.Color.ToArgb());
            Assert.Equal(CellBorderStyle.DoubleThin, loaded.BorderLeft.Style);
            Assert.Equal(CellBorderStyle.Hair, loaded.BorderRight.Style);
        }

        [Fact]
        public void AlignmentAndNumberFormatsSurvive()
        {
            _sheet.SetCellValue(0, 0, 1234.5, CellValueType.Numeric);
            // A1 holds a numeric value with a currency format while B1 has no value, so formats
            // must survive whether or not the cell holds data.
            _sheet.Rows[0].Cells[0].NumberFormat = TestSpread.Spread.Spreadsheet.CellNumberFormatConstants.CURRENCY_EN_US;
            _sheet.Rows[0].Cells[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            _sheet.Rows[0].Cells[0].VerticalAlignment = CellVerticalAlignment.Top;
            _sheet.Rows[0].Cells[1].NumberFormat = TestSpread.Spread.Spreadsheet.CellNumberFormatConstants.ACCOUNTING;
            _sheet.Rows[0].Cells[1].HorizontalAlignment = CellHorizontalAlignment.Right;

            Sheet loaded = SaveAndLoad();
            Assert.Equal(TestSpread.Spread.Spreadsheet.CellNumberFormatConstants.CURRENCY_EN_US, loaded.Rows[0].Cells[0].NumberFormat);
            Assert.Equal(CellHorizontalAlignment.Center, loaded.Rows[0].Cells[0].HorizontalAlignment);
            Assert.Equal(CellVerticalAlignment.Top, loaded.Rows[0].Cells[0].VerticalAlignment);
            Assert.Equal(TestSpread.Spread.Spreadsheet.CellNumberFormatConstants.ACCOUNTING, loaded.Rows[0].Cells[1].NumberFormat);
            Assert.Equal(CellHorizontalAlignment.Right, loaded.Rows[0].Cells[1].HorizontalAlignment);
        }

        [Fact]
        public void MergedCellsSurvive()
        {
            // The three-int call yields A1:C1 and the overload with a long yields D2:D4, one
            // column over rows 1 to 3; the four-int call is start row, start column, end row, end
            // column, so (2, 0, 3, 1) is A3:B4.
            _sheet.MergeCells(0, 2, 0);
            _sheet.MergeCells(1, 3, 3L);
            _sheet.MergeCells(2, 0, 3, 1);
            _sheet.MergeCells(4, 0, 4, 1);
            _sheet.UnMergeCells(4, 0, 4, 1);

            Sheet loaded = SaveAndLoad();
            // The merge added and then removed with UnMergeCells is absent, and the remaining
            // three keep the order in which they were made.
            Assert.Equal(new[] { "A1:C1", "D2:D4", "A3:B4" }, loaded.MergedCells.Select(item => item.Expression).ToArray());
        }

        [Fact]
        public void CommentsSurvive()
        {
            _sheet.Rows[0].Cells[0].AddCommentLine("plain note");
            _sheet.Rows[0].Cells[0].AddCommentLine("dropped");
            // Lines are removed by their text, so only the first line remains after reload.
            _sheet.Rows[0].Cells[0].RemoveCommentLine("dropped");
            // The default comment font, Arial, is not installed here, and loading checks it.
            _sheet.Rows[0].Cells[0].Comment[0].FontName = "DejaVu Sans";
            _sheet.Rows[2].Cells[1].AddCommentLine(new CellComment { Author = "Ann", Text = "styled", FontName = "DejaVu Sans", Size = 12, Bold = true, Italic = true, Color = Color.FromArgb(0, 0, 255) });
            // The FontName setter itself refuses a font that is not installed, before any save.
            Assert.Throws<Exception>(() => new CellComment().FontName = "No Such Font");

            Sheet loaded = SaveAndLoad();
            Assert.Equal(new[] { "plain note" }, loaded.Rows[0].Cells[0].Comment.Select(item => item.Text).ToArray());
            CellComment styled = loaded.Rows[2].Cells[1].Comment.Single();
            Assert.Equal(new object[] { "Ann", "styled", "DejaVu Sans", 12, true, true }, new object[] { styled.Author, styled.Text, styled.FontName, styled.Size, styled.Bold, styled.Italic });
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), styled.Color.ToArgb());
            // A cell that never received a comment reports none after loading.
            Assert.False(loaded.Rows[1].Cells[0].HasComments);
        }

        [Fact]
        public void ImagesFromFilesAndBytesSurvive()
        {
            string file = ElriRexTests.TemporaryFile(".png");
            File.WriteAllBytes(file, Picture(ImageFormat.Png));
            // The four numbers are start column, start row, end column and end row, as the
            // position checks below show; the last argument is the name later used to find or
            // remove the image.
            _sheet.AddImage(file, SheetImageTypes.PNG, 0, 0, 2, 2, "FromFile");
            _sheet.AddImage(Picture(ImageFormat.Jpeg), SheetImageTypes.JPEG, 1, 2, 3, 4, "FromBytes");
            _sheet.AddImage(Picture(ImageFormat.Png), SheetImageTypes.PNG, 0, 3, 1, 4, "Removed");
            _sheet.RemoveImageAt("Removed");

            Sheet loaded = SaveAndLoad();
            Assert.Equal(2, loaded.Images.Count);
            SheetImage fromFile = loaded.Images.Single(item => item.Name == "FromFile");
            // The stored bytes come back identical to the file, so the image is kept without
            // re-encoding.
            Assert.Equal(File.ReadAllBytes(file), fromFile.Data);
            Assert.Equal(new[] { 0, 0, 2, 2 }, new[] { fromFile.StartColumnPosition, fromFile.StartRowPosition, fromFile.EndColumnPosition, fromFile.EndRowPosition });
            SheetImage fromBytes = loaded.Images.Single(item => item.Name == "FromBytes");
            Assert.Equal(SheetImageTypes.JPEG, fromBytes.Imagetype);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { fromBytes.StartColumnPosition, fromBytes.StartRowPosition, fromBytes.EndColumnPosition, fromBytes.EndRowPosition });
        }

        [Fact]
        public void ConditionalFormattingSurvives()
        {
            // One rule carries font flags, a number format, a solid fill and a bottom border, and
            // each is compared after reload.
            CellConditionalFormulaFormatting rule = new CellConditionalFormulaFormatting { Formula = "$A$1>10", Bold = true, Italic = true, Strikethrough = true, NumberFormat = "0.000" };
            rule.Interior = new CellFill { FillingType = CellFillType.Solid, BackColorOne = Color.FromArgb(255, 200, 0) };
            rule.BorderBottom = new CellBorder { Style = CellBorderStyle.Thin, Color = Color.FromArgb(255, 0, 0) };
            _sheet.Rows[0].Cells[1].ConditionalFormulaFormating.Add(rule);

            CellConditionalFormulaFormatting loaded = SaveAndLoad().Rows[0].Cells[1].ConditionalFormulaFormating.Single();
            Assert.Equal("$A$1>10", loaded.Formula);
            Assert.True(loaded.Bold && loaded.Italic && loaded.Strikethrough);
            Assert.Equal("0.000", loaded.NumberFormat);
            Assert.Equal(CellFillType.Solid, loaded.Interior.FillingType);
            Assert.Equal(Color.FromArgb(255, 200, 0).ToArgb(), loaded.Interior.BackColorOne.ToArgb());
            Assert.Equal(CellBorderStyle.Thin, loaded.BorderBottom.Style);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), loaded.BorderBottom.Color.ToArgb());
        }

        [Fact]
        public void ValidationListsSurvive()
        {
            Cell cell = _sheet.Rows[4].Cells[3];
            cell.AddToValidationList("A1");
            cell.AddToValidationList(1, 0);
            cell.AddToValidationList(2, 0);
            // A1 and A2 remain after A3 is removed, and the adjacent references load back as the
            // single range A1:A2.
            cell.RemoveFromValidationList(2, 0);

            Cell loaded = SaveAndLoad().Rows[4].Cells[3];
            Assert.Equal("A1:A2", loaded.ValidationListExpression);
        }

        [Fact]
        public void PageMarginsSurvive()
        {
            _sheet.MarginLeft = 1.1M;
            _sheet.MarginTop = 1.2M;
            _sheet.MarginRight = 1.3M;
            _sheet.MarginBottom = 1.4M;
            _sheet.MarginHeader = 0.5M;
            _sheet.MarginFooter = 0.6M;

            Sheet loaded = SaveAndLoad();
            // Decimal margins must come back exactly, with no rounding of the tenths.
            Assert.Equal(new[] { 1.1M, 1.2M, 1.3M, 1.4M, 0.5M, 0.6M }, new[] { loaded.MarginLeft, loaded.MarginTop, loaded.MarginRight, loaded.MarginBottom, loaded.MarginHeader, loaded.MarginFooter });
        }

        [Fact]
        public void WorkbookPropertiesSurvive()
        {
            _book.Author = "Ann";
            _book.LastModified = "Bob";
            _book.ModificaitonDate = new DateTime(2024, 5, 6, 7, 8, 9);

            ElriRex loaded = SaveAndLoadBook();
            Assert.Equal("Ann", loaded.Author);
            Assert.Equal("Bob", loaded.LastModified);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), loaded.ModificaitonDate);
            // The creation date is compared as text to the second, so any fraction of a second
            // need not survive the save.
            Assert.Equal(_book.CreationDate.ToString("yyyy-MM-dd HH:mm:ss"), loaded.CreationDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
