/*
 * Writes a two-sheet workbook to the single path given on the command line, then opens that same
 * file with a second ElriRex and prints every cell. The first using block ends, and so Save has
 * already finished, before Load reads the path.
 */
using System;
using MireRex.Library.Spread;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Example
{
    /// <summary>
    /// Builds a workbook with two sheets, saves it to the path given as the argument, loads it
    /// back into a new ElriRex and prints each sheet's name and cell values.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Anything other than exactly one argument prints the usage line and exits with code 2
            // before any workbook is created.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: MireRex.Library.Spread.Example.exe OUTPUT.xlsx");
                return 2;
            }
            using (ElriRex book = new ElriRex())
            {
                // The code relies on a new ElriRex already holding sheet 0, and index 1 is used
                // only after AddSpreadsheet has been called.
                book.Spreadsheets[0].Name = "Fruit";
                // The sheet is sized before any SetCellValue call; the writes that follow reach
                // column B and row 3.
                book.Spreadsheets[0].Columns = 2;
                book.Spreadsheets[0].AddRows(2);
                book.Spreadsheets[0].SetCellValue("A1", "Name");
                book.Spreadsheets[0].SetCellValue("B1", "Price");
                book.Spreadsheets[0].SetCellValue("A2", "Apple");
                // The prices pass CellValueType.Numeric explicitly, while the text cells use the
                // overload that takes no type.
                book.Spreadsheets[0].SetCellValue("B2", 1.25, CellValueType.Numeric);
                book.Spreadsheets[0].SetCellValue("A3", "Pear");
                book.Spreadsheets[0].SetCellValue("B3", 2, CellValueType.Numeric);
                book.AddSpreadsheet();
                book.Spreadsheets[1].Name = "Notes";
                // This uses the index overload with (0, 0) instead of an A1-style reference.
                book.Spreadsheets[1].SetCellValue(0, 0, "Prices in euros");
                book.Save(args[0]);
            }
            // A separate instance reads the file back, so the output shows what Save wrote rather
            // than what was held in memory.
            using (ElriRex loaded = new ElriRex())
            {
                loaded.Load(args[0]);
                // A sheet without rows prints only its name.
                foreach (Sheet sheet in loaded.Spreadsheets)
                {
                    Console.WriteLine(sheet.Name);
                    foreach (Row row in sheet.Rows)
                    {
                        foreach (Cell cell in row.Cells)
                        {
                            Console.WriteLine("  {0} = {1}", cell.ID, cell.Value);
                        }
                    }
                }
            }
            // Exit code 0 means the save and the load both completed.
            return 0;
        }
    }
}
