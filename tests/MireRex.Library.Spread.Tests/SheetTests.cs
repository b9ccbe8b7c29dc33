/*
 * Sheet is exercised on its own, without a workbook, for addressing, sizing, merging, borders,
 * images and DataTable round trips, plus two save/load round trips through a workbook. Every
 * refusal is checked with Assert.Throws<Exception>, which in xUnit matches only that exact type,
 * so Sheet must throw plain Exception rather than a derived type.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;

namespace MireRex.Library.Spread.Tests
{
    public class SheetTests
    {
        /// <summary>
        /// A new Sheet already holds one row: NewSheet(1, 3) plus three added rows gives the 4 rows
        /// checked below. That is why only Rows - 1 rows are added here.
        /// </summary>
        private static Sheet NewSheet(int Rows, int Columns)
        {
            Sheet sheet = new Sheet();
            sheet.Columns = Columns;
            sheet.AddRows(Rows - 1);
            return sheet;
        }

        [Fact]
        public void CellValuesAreSetByIndexAndByReference()
        {
            Sheet sheet = NewSheet(4, 3);
            sheet.SetCellValue(0, 0, "first");
            // "B3" means column B (index 1) and row 3 (index 2), so the value lands in
            // Rows[2].Cells[1].
            sheet.SetCellValue("B3", 42, CellValueType.Numeric);
            sheet.Rows[3].Cells[2].SetValue("last", CellValueType.Text);

            Assert.Equal("first", sheet.Rows[0].Cells[0].Value);
            Assert.Equal(42, sheet.Rows[2].Cells[1].Value);
            Assert.Equal(CellValueType.Numeric, sheet.Rows[2].Cells[1].ValueType);
            Assert.Equal("last", sheet.Rows[3].Cells[2].Value);
        }

        [Fact]
        public void AddedRowsHoldOneCellPerColumn()
        {
            Sheet sheet = NewSheet(1, 3);
            sheet.AddRows(2);
            sheet.AddRow();

            Assert.Equal(4, sheet.Rows.Count);
            Assert.All(sheet.Rows, row => Assert.Equal(3, row.Cells.Count));
            // Both IDs are zero-based: the fourth row reports 3 and the third column reports 2.
            Assert.Equal(3, sheet.Rows[3].Cells[0].RowID);
            Assert.Equal(2, sheet.Rows[3].Cells[2].ColumnID);
        }

        [Fact]
        public void ColumnWidthAndHiddenStateByIndexAndByLetter()
        {
            Sheet sheet = NewSheet(1, 3);
            sheet.SetColumnWidth(0, 20M);
            sheet.SetColumnWidth("C", 30M);
            sheet.SetColumnHidden("B", true);

            Assert.Equal(20M, sheet.GetColumnWidth("A"));
            // Column B was never set, so it reports the default width 8.43.
            Assert.Equal(8.43M, sheet.GetColumnWidth(1));
            Assert.Equal(30M, sheet.GetColumnWidth(2));
            Assert.True(sheet.GetColumnHidden(1));
            Assert.False(sheet.GetColumnHidden("C"));
            Assert.True(sheet.HasHiddenColumns);
        }

        [Fact]
        public void MergedCellsAreUnmergedOnlyByTheirExactRange()
        {
            Sheet sheet = NewSheet(3, 3);
            // The two merges go through different overloads, one with an int and one with a long
            // last argument.
            sheet.MergeCells(0, 2, 0);
            sheet.MergeCells(1, 2, 2L);
            Assert.True(sheet.HasMergedCells);

            // Unmerging needs the exact arguments of an existing merge. (0, 1, 0) only overlaps
            // the first merge, so it throws and leaves that merge in place.
            Assert.Throws<Exception>(() => sheet.UnMergeCells(0, 1, 0));
            sheet.UnMergeCells(0, 2, 0);
            sheet.UnMergeCells(1, 2, 2L);
            Assert.False(sheet.HasMergedCells);
        }

        [Fact]
        public void CellBordersGoToTheirSide()
        {
            Sheet sheet = NewSheet(2, 2);
            CellBorder border = new CellBorder { Style = CellBorderStyle.Thick, Color = Color.Red };
            sheet.SetCellBorder("B2", border, CellBorderLocation.Bottom);
            // The overload without a location is checked only on the left side.
            sheet.SetCellBorder(0, 0, border);

            // Assert.Same requires the cell to hold the very instance passed in. The top side
            // keeps a border whose style is None.
            Assert.Same(border, sheet.Rows[1].Cells[1].BorderBottom);
            Assert.Equal(CellBorderStyle.None, sheet.Rows[1].Cells[1].BorderTop.Style);
            Assert.Same(border, sheet.Rows[0].Cells[0].BorderLeft);
        }

        [Fact]
        public void FillFromDataTableWithAndWithoutTitlesAndBack()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Age", typeof(int));
            table.Rows.Add("Ann", 31);
            table.Rows.Add(DBNull.Value, 40);

            Sheet titled = new Sheet();
            titled.Fill(table);
            // With titles, the column names become row 0, giving 3 rows for 2 data rows.
            // ToDataTable names its columns by letter and returns every value as a string: 31
            // comes back as "31" and DBNull as "".
            DataTable back = titled.ToDataTable();
            Assert.Equal(3, back.Rows.Count);
            Assert.Equal("A", back.Columns[0].ColumnName);
            Assert.Equal(new object[] { "Name", "Age" }, back.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Ann", "31" }, back.Rows[1].ItemArray);
            Assert.Equal(new object[] { "", "40" }, back.Rows[2].ItemArray);

            Sheet plain = new Sheet();
            // Passing false skips the title row, so the data starts at row 0 and the null name is
            // still stored as "".
            plain.Fill(table, false);
            Assert.Equal(2, plain.Rows.Count);
            Assert.Equal("Ann", plain.Rows[0].Cells[0].Value);
            Assert.Equal("", plain.Rows[1].Cells[0].Value);
        }

        [Fact]
        public void ImagesAreAddedFromBytesAndRemovedByIdAndName()
        {
            Sheet sheet = NewSheet(5, 5);
            byte[] data = new byte[] { 1, 2, 3 };
            sheet.AddImage(data, SheetImageTypes.PNG, 0, 0, 2, 2);
            sheet.AddImage(data, SheetImageTypes.PNG, 1, 1, 3, 3, "Logo");
            sheet.AddImage(data, SheetImageTypes.PNG, 2, 2, 4, 4, "Other");
            // An image added without a name is called "Picture " followed by its ID.
            Assert.Equal("Picture 1", sheet.Images[0].Name);

            // "logo" clashes with "Logo", so names are compared without regard to case.
            Assert.Throws<Exception>(() => sheet.AddImage(data, SheetImageTypes.PNG, 0, 0, 1, 1, "logo"));
            // The int overload removes by ID, not by position. Position 1 would have been "Logo",
            // yet "Logo" survives while ID 1, "Picture 1", is gone.
            sheet.RemoveImageAt(1);
            sheet.RemoveImageAt("Other");
            Assert.Single(sheet.Images);
            Assert.Equal("Logo", sheet.Images[0].Name);
            // Removing a name that no longer exists throws.
            Assert.Throws<Exception>(() => sheet.RemoveImageAt("Other"));
        }

        [Fact]
        public void ImageAddedAfterARemovalGetsAnUnusedIdAndName()
        {
            Sheet sheet = NewSheet(5, 5);
            byte[] data = new byte[] { 1, 2, 3 };
            for (int index = 0; index < 3; index++)
            {
                sheet.AddImage(data, SheetImageTypes.PNG, index, index, index + 1, index + 1);
            }
            // Trace: IDs 1, 2 and 3 become 2 and 3 after this removal. The next image gets ID 4,
            // not the freed 1 and not 3, which is taken, and is named "Picture 4". Removing
            // "Picture 3" then leaves IDs 2 and 4.
            sheet.RemoveImageAt(1);
            sheet.AddImage(data, SheetImageTypes.PNG, 3, 3, 4, 4);
            sheet.RemoveImageAt("Picture 3");
            Assert.Equal(new[] { 2, 4 }, sheet.Images.Select(item => item.ID).ToArray());
            Assert.Equal(new[] { "Picture 2", "Picture 4" }, sheet.Images.Select(item => item.Name).ToArray());
        }

        [Fact]
        public void ThreeLetterColumnsWithZInTheMiddleKeepTheirNames()
        {
            ElriRex book = new ElriRex();
            Sheet sheet = book.Spreadsheets[0];
            // Index 1378 - 1 = 1377 is the last column. The 702 one- and two-letter names end
            // before AAA, and 702 + 25 × 26 = 1352 is AZA, so AZZ is 1352 + 25 = 1377.
            sheet.Columns = 1378;
            sheet.AddRow();
            sheet.SetCellValue(0, 1352, "AZA");
            sheet.SetCellValue(0, 1377, "AZZ");
            // The merge, the values and the rule all cross the Z-in-the-middle names, so they must
            // survive saving and loading.
            sheet.MergeCells(1352, 1377, 1);
            sheet.Rows[0].Cells[1352].ConditionalFormulaFormating.Add(new CellConditionalFormulaFormatting { Formula = "AZA1>0", Bold = true });
            DataTable table = sheet.ToDataTable();
            Assert.Equal(new[] { "AZA", "AZZ" }, new[] { table.Columns[1352].ColumnName, table.Columns[1377].ColumnName });

            string file = ElriRexTests.TemporaryFile();
            book.Save(file);
            ElriRex loaded = new ElriRex();
            loaded.Load(file);
            Sheet back = loaded.Spreadsheets[0];
            Assert.Equal(new object[] { "AZA", "AZZ" }, new[] { back.Rows[0].Cells[1352].Value, back.Rows[0].Cells[1377].Value });
            Assert.True(back.Rows[0].Cells[1352].HasConditionalFormulaFormatting);
            // This only succeeds if the loaded merge has exactly the saved range; otherwise
            // UnMergeCells throws.
            back.UnMergeCells(1352, 1377, 1);
        }

        [Fact]
        public void ValidationOnSeveralRangesCoversTheirWholeArea()
        {
            ElriRex book = new ElriRex();
            Sheet sheet = book.Spreadsheets[0];
            sheet.Columns = 3;
            sheet.AddRows(3);
            // The list is placed on C4, so the saver writes sqref="C4", which the patch below
            // matches literally.
            sheet.Rows[3].Cells[2].AddToValidationList("A1");

            // The patch replaces the single range with a space-separated list of two ranges before
            // loading.
            Sheet back = LoaderTests.SavePatchAndLoad(book, "xl/worksheets/sheet1.xml", xml => xml.Replace("sqref=\"C4\"", "sqref=\"B1:B2 A3:C4\"")).Spreadsheets[0];
            // A1 lies in neither listed range but inside A1:C4, the rectangle they span together,
            // and the test expects it to carry the list as well.
            Assert.True(back.Rows[0].Cells[0].HasValidationList && back.Rows[3].Cells[2].HasValidationList);
        }

        [Fact]
        public void OutOfRangeRowsAndColumnsAreRefused()
        {
            Sheet sheet = NewSheet(2, 2);
            // In a 2 by 2 sheet, index 2, column C, column index 2 and a merge reaching 5 are all
            // out of range.
            Assert.Throws<Exception>(() => sheet.SetCellValue(2, 0, "x"));
            Assert.Throws<Exception>(() => sheet.SetCellValue("C1", "x"));
            Assert.Throws<Exception>(() => sheet.SetColumnWidth(2, 10M));
            Assert.Throws<Exception>(() => sheet.MergeCells(0, 0, 5, 1));
            // 16385 is one more than the format's 16384-column limit.
            Assert.Throws<Exception>(() => sheet.Columns = 16385);
        }
    }
}
