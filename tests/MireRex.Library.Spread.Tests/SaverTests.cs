/*
 * A 3 by 4 grid of formula rules is laid on a sheet, saved, and one XML part is read back from the
 * zip package. The test compares each conditionalFormatting element's sqref and formula, in
 * document order, against the rectangles the saver is expected to group equal rules into.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;

namespace MireRex.Library.Spread.Tests
{
    /// <summary>
    /// Workbooks are built through the public API, saved, and the saved package's XML is checked.
    /// </summary>
    public class SaverTests
    {
        /// <summary>
        /// The archive is open only while the entry is parsed. XDocument.Load reads the whole
        /// stream, so the returned document stays usable after the zip is disposed.
        /// </summary>
        private static XDocument SavedPart(ElriRex Book, string PartName)
        {
            string file = ElriRexTests.TemporaryFile();
            Book.Save(file);
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (Stream stream = zip.GetEntry(PartName).Open())
            {
                return XDocument.Load(stream);
            }
        }

        [Fact]
        public void ConditionalFormattingRangesCoverOnlyCellsWithTheirRules()
        {
            ElriRex book = new ElriRex();
            Sheet sheet = book.Spreadsheets[0];
            sheet.Columns = 4;
            sheet.AddRows(3);
            // Rows 1 to 3, columns A to D; a letter is the rule set on that cell.
            string[] grid = { "XX.X", "Y.XX", "X..." };
            for (int r = 0; r < grid.Length; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    if (grid[r][c] != '.')
                    {
                        // Adding a char to a string concatenates, so a cell marked X gets the
                        // formula "X>0".
                        sheet.Rows[r].Cells[c].ConditionalFormulaFormating.Add(new CellConditionalFormulaFormatting { Formula = grid[r][c] + ">0", Bold = true });
                    }
                }
            }

            XNamespace main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            // Each element becomes "sqref formula". Single() throws if an element carries more
            // than one formula.
            string[] ranges = SavedPart(book, "xl/worksheets/sheet1.xml").Root.Elements(main + "conditionalFormatting")
                .Select(item => item.Attribute("sqref").Value + " " + item.Descendants(main + "formula").Single().Value).ToArray();
            // Trace: X fills A1, B1, D1, C2, D2 and A3, and Y fills A2. A1:B1 and D1:D2 are
            // grouped. C2 stays alone even though it touches D2, because D2 already belongs to the
            // D1:D2 range.
            Assert.Equal(new[] { "A1:B1 X>0", "D1:D2 X>0", "A2 Y>0", "C2 X>0", "A3 X>0" }, ranges);
        }
    }
}
