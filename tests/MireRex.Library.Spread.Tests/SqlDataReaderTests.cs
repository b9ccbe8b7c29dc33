/*
 * Each test instance starts a Python SQL server process seeded from a SQL script, learns its port
 * from the first line it prints, and opens one connection. A two-statement batch is read through
 * Workbook.Fill and Sheet.Fill. Dispose closes the connection before killing the process and waits
 * for it to exit.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using MireRex.Library.Spread.Spreadsheet;
using Xunit;

namespace MireRex.Library.Spread.Tests
{
    /// <summary>
    /// Runs against stubs/sqlserver, the SQL Server stand-in, seeded with Data/people.sql.
    /// </summary>
    public class SqlDataReaderTests : IDisposable
    {
        /// <summary>
        /// The batch yields two result sets: people first, then cities.
        /// </summary>
        private const string Batch = "SELECT name, city FROM people ORDER BY name; SELECT city, country FROM cities;";
        private readonly Process _server;
        private readonly SqlConnection _connection;

        public SqlDataReaderTests()
        {
            // Redirecting standard output requires UseShellExecute to be false.
            _server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" 0 \"{1}\"", FindUp("stubs/sqlserver/sqlserver.py"), FindUp("tests/MireRex.Library.Spread.Tests/Data/people.sql")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the server prints its ready line, so the connection is never
            // attempted before the server listens.
            string ready = _server.StandardOutput.ReadLine();
            Assert.StartsWith("listening on 127.0.0.1:", ready);
            _connection = new SqlConnection(string.Format("Server=127.0.0.1,{0};User Id=u;Password=p;Encrypt=false;Pooling=false", ready.Substring(ready.LastIndexOf(':') + 1)));
            _connection.Open();
        }

        /// <summary>
        /// The search climbs from the test binaries' folder toward the root. If no ancestor holds
        /// the path, Parent becomes null and the loop throws.
        /// </summary>
        private static string FindUp(string RelativePath)
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, RelativePath)))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, RelativePath);
        }

        public void Dispose()
        {
            _connection.Dispose();
            _server.Kill();
            _server.WaitForExit();
        }

        [Fact]
        public void WorkbookFillGivesOneSheetPerResultSetWithTitles()
        {
            ElriRex book = new ElriRex();
            SqlDataReader reader = new SqlCommand(Batch, _connection).ExecuteReader();
            // The reader is passed by ref and read through both result sets, giving one sheet per
            // set, each with a title row.
            book.Fill(ref reader);
            reader.Close();

            Assert.Equal(2, book.Spreadsheets.Count);
            Sheet people = book.Spreadsheets[0];
            Assert.Equal(new object[] { "name", "city" }, new[] { people.Rows[0].Cells[0].Value, people.Rows[0].Cells[1].Value });
            Assert.Equal("Ann", people.Rows[1].Cells[0].Value);
            Assert.Equal("Lisbon", people.Rows[1].Cells[1].Value);
            Assert.Equal("Bob", people.Rows[2].Cells[0].Value);
            // Bob's NULL city is stored as an empty string.
            Assert.Equal("", people.Rows[2].Cells[1].Value);
            Assert.Equal("country", book.Spreadsheets[1].Rows[0].Cells[1].Value);
            Assert.Equal("Portugal", book.Spreadsheets[1].Rows[1].Cells[1].Value);
        }

        [Fact]
        public void SheetFillWithoutTitlesGivesTheRows()
        {
            Sheet sheet = new Sheet();
            SqlDataReader reader = new SqlCommand(Batch, _connection).ExecuteReader();
            // Only the first result set's rows are checked here. Without titles, Ann lands in row
            // 0.
            sheet.Fill(ref reader, false);
            reader.Close();

            Assert.Equal(2, sheet.Columns);
            Assert.Equal("Ann", sheet.Rows[0].Cells[0].Value);
            Assert.Equal("Bob", sheet.Rows[1].Cells[0].Value);
        }
    }
}
