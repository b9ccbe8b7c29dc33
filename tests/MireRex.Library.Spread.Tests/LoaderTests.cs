/*
 * Checks that Load accepts markup that ElriRex's own Save does not write: formula and
 * inline-string cells, rich-text shared strings, a missing dimension element, a fractional font
 * size, theme colours with tints, and val attributes on conditional format flags. The text
 * replacements rely on the exact markup Save produces, such as s="0" on each cell and rgb="FF..."
 * on colours.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;
using Font = MireRex.Library.Spread.Spreadsheet.Font;

namespace MireRex.Library.Spread.Tests
{
    /// <summary>
    /// Each case saves a workbook, rewrites one part of the package as other programs write it, and
    /// loads it back.
    /// </summary>
    public class LoaderTests
    {
        /// <summary>
        /// Asserting that the patch changed the XML makes a replacement that matched nothing fail
        /// here instead of silently testing the unpatched file. The part must exist, since GetEntry
        /// returns null for a missing name. The old entry is deleted and a new one with the same
        /// name created, because the text is rewritten whole.
        /// </summary>
        internal static ElriRex SavePatchAndLoad(ElriRex Book, string Part, Func<string, string> Patch)
        {
            string file = ElriRexTests.TemporaryFile();
            Book.Save(file);
            using (ZipArchive package = ZipFile.Open(file, ZipArchiveMode.Update))
            {
                ZipArchiveEntry entry = package.GetEntry(Part);
                string xml;
                using (StreamReader reader = new StreamReader(entry.Open())) { xml = reader.ReadToEnd(); }
                string patched = Patch(xml);
                Assert.NotEqual(xml, patched);
                entry.Delete();
                using (StreamWriter writer = new StreamWriter(package.CreateEntry(Part).Open())) { writer.Write(patched); }
            }
            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            return loaded;
        }

        /// <summary>
        /// A new sheet already has one row, so AddRows(Rows - 1) leaves exactly Rows rows; Book(3,
        /// 3) adds two to reach three.
        /// </summary>
        private static ElriRex Book(int Columns, int Rows)
        {
            ElriRex book = new ElriRex();
            book.Spreadsheets[0].Columns = Columns;
            book.Spreadsheets[0].AddRows(Rows - 1);
            return book;
        }

        [Fact]
        public void FormulaAndInlineStringCellsKeepTheirValues()
        {
            ElriRex book = Book(3, 1);
            for (int column = 0; column < 3; column++)
            {
                // The values 2, 3 and 4 give A1, B1 and C1 distinct <v> elements that the patch
                // below can find one by one.
                book.Spreadsheets[0].SetCellValue(0, column, column + 2, CellValueType.Numeric);
            }

            Cell[] cells = SavePatchAndLoad(book, "xl/worksheets/sheet1.xml", xml => xml
                .Replace("<v>2</v>", "<f>1+1</f><v>2</v>")
                .Replace("<c r=\"B1\" s=\"0\">", "<c r=\"B1\" s=\"0\" t=\"inlineStr\">").Replace("<v>3</v>", "<is><t>inline</t></is>")
                .Replace("<c r=\"C1\" s=\"0\">", "<c r=\"C1\" s=\"0\" t=\"str\">").Replace("<v>4</v>", "<f>\"a\"&amp;\"b\"</f><v>ab</v>"))
                .Spreadsheets[0].Rows[0].Cells.ToArray();
            // The expected values are the cached results: A1 reads back as decimal 2, B1 as its
            // inline text, and C1 as the cached "ab" of a string formula.
            Assert.Equal(new object[] { 2M, "inline", "ab" }, new[] { cells[0].Value, cells[1].Value, cells[2].Value });
        }

        [Fact]
        public void RichTextSharedStringKeepsEveryRun()
        {
            ElriRex book = Book(1, 1);
            book.Spreadsheets[0].SetCellValue(0, 0, "Hello");

            // The two runs Hel and lo must load as the single value Hello, their concatenated
            // text.
            ElriRex loaded = SavePatchAndLoad(book, "xl/sharedStrings.xml", xml => xml.Replace("<t>Hello</t>", "<r><rPr><b /></rPr><t>Hel</t></r><r><t>lo</t></r>"));
            Assert.Equal("Hello", loaded.Spreadsheets[0].Rows[0].Cells[0].Value);
        }

        [Fact]
        public void SheetWithoutDimensionTakesItsSizeFromTheCells()
        {
            ElriRex book = Book(3, 3);
            book.Spreadsheets[0].SetCellValue(2, 2, "last");

            Sheet loaded = SavePatchAndLoad(book, "xl/worksheets/sheet1.xml", xml => Regex.Replace(xml, "<dimension [^>]*>", "")).Spreadsheets[0];
            // With the dimension element gone the size comes from the furthest cell, C3, giving 3
            // columns and 3 rows.
            Assert.Equal(new[] { 3, 3 }, new[] { loaded.Columns, loaded.Rows.Count });
            Assert.Equal("last", loaded.Rows[2].Cells[2].Value);
        }

        [Fact]
        public void FractionalFontSizeIsRounded()
        {
            ElriRex book = Book(1, 1);
            book.Spreadsheets[0].SetCellValue(0, 0, "x");

            ElriRex loaded = SavePatchAndLoad(book, "xl/styles.xml", xml => xml.Replace("<sz val=\"10\" />", "<sz val=\"10.5\" />"));
            // A size of 10.5 in styles.xml loads as the integer 10.
            Assert.Equal(10, loaded.Spreadsheets[0].Rows[0].Cells[0].Font.Size);
        }

        [Fact]
        public void ThemeTintsGiveTheirShade()
        {
            ElriRex book = Book(3, 1);
            for (int column = 0; column < 3; column++)
            {
                // Each cell gets a different near-black colour, 1,1,1 to 3,3,3, so its font colour
                // is written as a unique rgb value FF010101, FF020202 or FF030303 that the patch
                // can replace.
                book.Spreadsheets[0].Rows[0].Cells[column].Font = new Font { Color = Color.FromArgb(column + 1, column + 1, column + 1) };
            }

            // Accent 6 darker 25 %, accent 4 lighter 80 %, and accent 1 with a tint that is not in
            // the table, which takes the nearest one (darker 50 %).
            Cell[] cells = SavePatchAndLoad(book, "xl/styles.xml", xml => xml
                .Replace("rgb=\"FF010101\"", "theme=\"9\" tint=\"-0.249977111117893\"")
                .Replace("rgb=\"FF020202\"", "theme=\"7\" tint=\"0.79998168889431442\"")
                .Replace("rgb=\"FF030303\"", "theme=\"4\" tint=\"-0.45\""))
                .Spreadsheets[0].Rows[0].Cells.ToArray();
            // Colours are compared through ToArgb so only the ARGB value matters, not whether the
            // colour is named.
            Assert.Equal(Color.FromArgb(226, 107, 10).ToArgb(), cells[0].Font.Color.ToArgb());
            Assert.Equal(Color.FromArgb(228, 223, 236).ToArgb(), cells[1].Font.Color.ToArgb());
            Assert.Equal(Color.FromArgb(36, 64, 98).ToArgb(), cells[2].Font.Color.ToArgb());
        }

        [Fact]
        public void ConditionalFormatReadsValFlagsAndThemeColours()
        {
            ElriRex book = Book(1, 1);
            CellConditionalFormulaFormatting rule = new CellConditionalFormulaFormatting { Formula = "$A$1>10", Bold = true, Italic = true, Strikethrough = true };
            rule.Interior = new CellFill { FillingType = CellFillType.Solid, BackColorOne = Color.FromArgb(255, 200, 0) };
            book.Spreadsheets[0].Rows[0].Cells[0].ConditionalFormulaFormating.Add(rule);

            // The flags are rewritten with val set to 1 or true and the fill colour as theme index
            // 10; the loader must treat both val spellings as on and resolve theme 10 to black.
            CellConditionalFormulaFormatting loaded = SavePatchAndLoad(book, "xl/styles.xml", xml => xml
                .Replace("<b />", "<b val=\"1\" />").Replace("<i />", "<i val=\"true\" />").Replace("<strike />", "<strike val=\"1\" />")
                .Replace("<bgColor rgb=\"FFFFC800\" />", "<bgColor theme=\"10\" />"))
                .Spreadsheets[0].Rows[0].Cells[0].ConditionalFormulaFormating[0];
            Assert.True(loaded.Bold && loaded.Italic && loaded.Strikethrough);
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), loaded.Interior.BackColorOne.ToArgb());
        }
    }
}
