/*
 * Exercises the ElriRex workbook API with xUnit: adding and numbering sheets, swapping their
 * positions, choosing the active sheet, sorting by name, filling from and exporting to a DataSet,
 * the several save targets and the checks Load makes. Most cases save to a fresh temporary file
 * and load it into a new ElriRex, so a setting only passes if it survives the package format.
 * Assert.Throws<Exception> matches exactly System.Exception, so a derived exception type would
 * fail these checks.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;

namespace MireRex.Library.Spread.Tests
{
    public class ElriRexTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each call names a new file in the
        /// temp folder; the file itself is not created here.
        /// </summary>
        internal static string TemporaryFile(string Extension = ".xlsx")
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Extension);
        }

        private static string[] Names(ElriRex Book)
        {
            return Book.Spreadsheets.Select(item => item.Name).ToArray();
        }

        [Fact]
        public void SheetsAreAddedNamedAndNumbered()
        {
            ElriRex book = new ElriRex();
            // A new book already holds one sheet, and added sheets are named by their one-based
            // position, so the fourth is Sheet4 with ID 4.
            Assert.Equal(new[] { "Sheet1" }, Names(book));
            book.AddSpreadsheet();
            book.AddSpreadsheets(2);
            Assert.Equal(new[] { "Sheet1", "Sheet2", "Sheet3", "Sheet4" }, Names(book));
            Assert.Equal(4, book.Spreadsheets[3].ID);
            // The oversized request throws and the count stays at 4, so no partial batch of sheets
            // is added.
            Assert.Throws<Exception>(() => book.AddSpreadsheets(99997));
            Assert.Equal(4, book.Spreadsheets.Count);
        }

        [Fact]
        public void SheetsChangePositionByIndexAndByName()
        {
            ElriRex book = new ElriRex();
            book.AddSpreadsheets(2);
            foreach (Sheet sheet in book.Spreadsheets)
            {
                sheet.SetCellValue(0, 0, "in " + sheet.Name);
            }
            // Both forms swap two sheets: indexes 0 and 2 turn [1, 2, 3] into [3, 2, 1], then
            // swapping Sheet2 with Sheet3 gives [2, 3, 1] and Sheet1 with Sheet2 gives [1, 3, 2].
            book.ChangeSpreadhsheetPosisiton(0, 2);
            Assert.Equal(new[] { "Sheet3", "Sheet2", "Sheet1" }, Names(book));
            book.ChangeSpreadhsheetPosisiton("Sheet2", "Sheet3");
            Assert.Equal(new[] { "Sheet2", "Sheet3", "Sheet1" }, Names(book));
            book.ChangeSpreadhsheetPosisiton("Sheet1", "Sheet2");
            Assert.Equal(new[] { "Sheet1", "Sheet3", "Sheet2" }, Names(book));
            // Sheet3 now sits at index 1, which is why the loaded ActiveSpreadsheetID is 1: the
            // active sheet comes back as a position.
            book.SetActiveSpreadsheet("Sheet3");
            string file = TemporaryFile();
            book.Save(file);
            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            Assert.Equal(new[] { "Sheet1", "Sheet3", "Sheet2" }, Names(loaded));
            // Each sheet's A1 text names its own sheet, proving the cell data moved with the sheet
            // rather than staying at the old position.
            Assert.All(loaded.Spreadsheets, sheet => Assert.Equal("in " + sheet.Name, sheet.Rows[0].Cells[0].Value));
            Assert.Equal(1, loaded.ActiveSpreadsheetID);

            // Swapping a sheet with itself, a negative index, index 3 in a three-sheet book, and
            // an unknown name on either side are all refused.
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton(1, 1));
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton(-1, 1));
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton(0, 3));
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton("Sheet1", "Sheet1"));
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton("Nope", "Sheet1"));
            Assert.Throws<Exception>(() => book.ChangeSpreadhsheetPosisiton("Sheet1", "Nope"));
        }

        [Fact]
        public void ActiveSheetIsSetByIndexAndByName()
        {
            ElriRex book = new ElriRex();
            book.AddSpreadsheets(2);
            // By index, 2 picks the third sheet; by name, Sheet2 maps to index 1.
            book.SetActiveSpreadsheet(2);
            Assert.Equal("Sheet3", book.ActiveSpreadsheet.Name);
            book.SetActiveSpreadsheet("Sheet2");
            Assert.Equal(1, book.ActiveSpreadsheetID);
            Assert.Throws<Exception>(() => book.SetActiveSpreadsheet(3));
            Assert.Throws<Exception>(() => book.SetActiveSpreadsheet("Nope"));
        }

        [Fact]
        public void SheetsAreSortedByNameBothWays()
        {
            ElriRex book = new ElriRex();
            book.AddSpreadsheets(2);
            book.Spreadsheets[0].Name = "b";
            book.Spreadsheets[1].Name = "c";
            book.Spreadsheets[2].Name = "a";
            book.SortSpreadsheetsByName();
            Assert.Equal(new[] { "a", "b", "c" }, Names(book));
            // Passing false reverses the order, giving descending names.
            book.SortSpreadsheetsByName(false);
            Assert.Equal(new[] { "c", "b", "a" }, Names(book));
        }

        [Fact]
        public void DataSetFillsOneSheetPerTableAndComesBack()
        {
            DataSet data = new DataSet();
            for (int index = 0; index < 3; index++)
            {
                DataTable table = data.Tables.Add();
                table.Columns.Add("Column" + index);
                table.Rows.Add("value" + index);
            }
            ElriRex book = new ElriRex();
            book.Fill(data);
            Assert.Equal(3, book.Spreadsheets.Count);

            // The exported tables carry the column name as their first row, so table 2 holds
            // Column2 in row 0 and value2 in row 1.
            DataSet back = book.ToDataSet();
            Assert.Equal(3, back.Tables.Count);
            Assert.Equal("Column2", back.Tables[2].Rows[0][0]);
            Assert.Equal("value2", back.Tables[2].Rows[1][0]);
        }

        [Fact]
        public void DataSetFillAddsOnlyTheMissingSheets()
        {
            DataSet data = new DataSet();
            for (int index = 0; index < 3; index++)
            {
                data.Tables.Add().Columns.Add("Column" + index);
            }
            ElriRex book = new ElriRex();
            // The book has two sheets before Fill, and three tables bring it to three, so Fill
            // adds only the one missing sheet and keeps the existing ones.
            book.AddSpreadsheet();
            book.Fill(data);
            Assert.Equal(3, book.Spreadsheets.Count);
        }

        [Fact]
        public void EveryExportGivesTheSamePackage()
        {
            ElriRex book = new ElriRex();
            book.Spreadsheets[0].SetCellValue(0, 0, "hello");
            string file = TemporaryFile();
            book.Save(file);

            // The file, the byte array from Save() and the decoded Base64 string must each load as
            // a package holding the same cell.
            foreach (byte[] package in new[] { File.ReadAllBytes(file), book.Save(), Convert.FromBase64String(book.SaveToBase64String()) })
            {
                string copy = TemporaryFile();
                File.WriteAllBytes(copy, package);
                ElriRex loaded = new ElriRex();
                loaded.Load(copy);
                Assert.Equal("hello", loaded.Spreadsheets[0].Rows[0].Cells[0].Value);
            }
            // The link embeds the package as a data URI, and the quote in the file name and the
            // angle brackets in the text are HTML-escaped in both attributes and the link text.
            string link = book.SaveToHTMLLink("a\"b.xlsx", "<get>");
            Assert.StartsWith("<a href=\"data:application/xlsx;base64,UEsDB", link);
            Assert.EndsWith("title=\"&lt;get&gt;\" download=\"a&quot;b.xlsx\">&lt;get&gt;</a>", link);
            // Save rejects a target whose extension is .xls.
            Assert.Throws<Exception>(() => book.Save(TemporaryFile(".xls")));
        }

        [Fact]
        public void LoadGivesBackSheetsValuesActiveSheetAndAuthor()
        {
            ElriRex book = new ElriRex();
            book.Author = "Ann";
            book.AddSpreadsheets(2);
            book.Spreadsheets[1].Name = "Numbers";
            book.Spreadsheets[1].Columns = 2;
            book.Spreadsheets[1].AddRow();
            book.Spreadsheets[1].SetCellValue("B2", 12.5, CellValueType.Numeric);
            book.Spreadsheets[1].SetCellValue("A1", "label");
            book.Spreadsheets[2].SetCellValue(0, 0, "third");
            book.SetActiveSpreadsheet(1);
            string file = TemporaryFile();
            book.Save(file);

            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            Assert.Equal(new[] { "Sheet1", "Numbers", "Sheet3" }, Names(loaded));
            Assert.Equal(1, loaded.ActiveSpreadsheetID);
            Assert.Equal("Ann", loaded.Author);
            Assert.Equal("label", loaded.Spreadsheets[1].Rows[0].Cells[0].Value);
            Assert.Equal(CellValueType.Numeric, loaded.Spreadsheets[1].Rows[1].Cells[1].ValueType);
            Assert.Equal(12.5, Convert.ToDouble(loaded.Spreadsheets[1].Rows[1].Cells[1].Value));
            Assert.Equal("third", loaded.Spreadsheets[2].Rows[0].Cells[0].Value);
        }

        [Fact]
        public void LoadReadsTabSelectedWrittenAsABoolean()
        {
            ElriRex book = new ElriRex();
            book.AddSpreadsheet();
            book.SetActiveSpreadsheet(1);
            string file = TemporaryFile();
            book.Save(file);
            using (ZipArchive package = ZipFile.Open(file, ZipArchiveMode.Update))
            {
                // ToList snapshots the entries first, because deleting and creating entries while
                // enumerating package.Entries would change the collection under the loop.
                foreach (ZipArchiveEntry entry in package.Entries.Where(item => item.FullName.StartsWith("xl/worksheets/sheet")).ToList())
                {
                    string xml;
                    using (StreamReader reader = new StreamReader(entry.Open())) { xml = reader.ReadToEnd(); }
                    // The XML is read in full before Delete, then written to a new entry of the
                    // same name with tabSelected as true or false, a form the loader must also
                    // accept.
                    entry.Delete();
                    using (StreamWriter writer = new StreamWriter(package.CreateEntry(entry.FullName).Open()))
                    {
                        writer.Write(xml.Replace("tabSelected=\"1\"", "tabSelected=\"true\"").Replace("tabSelected=\"0\"", "tabSelected=\"false\""));
                    }
                }
            }

            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            Assert.Equal(1, loaded.ActiveSpreadsheetID);
        }

        [Fact]
        public void AnUpperCaseExtensionIsSavedAndLoaded()
        {
            ElriRex book = new ElriRex();
            book.Spreadsheets[0].SetCellValue(0, 0, "upper");
            // The extension check on Save and Load ignores case.
            string file = TemporaryFile(".XLSX");
            book.Save(file);
            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            Assert.Equal("upper", loaded.Spreadsheets[0].Rows[0].Cells[0].Value);
        }

        [Fact]
        public void LoadRefusesOtherNamesAndOtherFiles()
        {
            ElriRex book = new ElriRex();
            Exception wrongName = Assert.Throws<Exception>(() => book.Load("book.csv"));
            // A wrong extension is reported with the extension in quotes; a file with the right
            // extension that is not a package fails with a different message.
            Assert.Contains("\".csv\"", wrongName.Message);
            string notAPackage = TemporaryFile();
            File.WriteAllText(notAPackage, "plain text");
            Exception wrongFile = Assert.Throws<Exception>(() => book.Load(notAPackage));
            Assert.Contains("not an acceptable file", wrongFile.Message);
        }
    }
}
