/*
 * Builds a ReportData in Csv, runs it through CsvReportWriter and compares the UTF-8 text with
 * lines built by Line. The constructor runs before each test and refills the table, so both the
 * expected and the actual output go through the same texts. Rows are passed as params, so a null
 * row can be mixed in.
 */
using System.Text;
using App.Visitors;
using Net2WebAttendance.DAOs;
using Xunit;

namespace Tests
{
    public class CsvReportWriterTests
    {
        /// <summary>
        /// Calls the accessor Resource{slot} by reflection, so it gives whatever Fill or Set last
        /// put into that slot.
        /// </summary>
        private static string T(int slot) => Texts.Of(ServiceHost.Table, "Resource" + slot);

        private static string Csv(string subline, string presentLabel, params ReportDataData[] rows)
        {
            var report = new ReportData
            {
                header = new ReportHeaderData
                {
                    subline = subline,
                    columns = new ReportColumnsHeaderData { Person = "who", Subline = "where", State = "state", Time = "when" },
                    states = new ReportStatesHeaderData { present = presentLabel, absent = "out" }
                },
                data = rows
            };
            return Encoding.UTF8.GetString(new CsvReportWriter(report).GetBytes());
        }

        /// <summary>
        /// Each field is wrapped by the slot-567 format and the fields are joined by T(532); for
        /// example, Line("a", "b") gives "&lt;a&gt;" + T(532) + "&lt;b&gt;".
        /// </summary>
        private static string Line(params string[] fields) => "<" + string.Join(">" + T(532) + "<", fields) + ">";

        public CsvReportWriterTests()
        {
            Texts.Fill(ServiceHost.Table);
            // Each field is written through the format in slot 567, so it gets one.
            Texts.Set(ServiceHost.Table, 567, "<{0}>");
        }

        [Fact]
        public void SublineColumnTakesTheChosenValueAndNullRowsAreSkipped()
        {
            var row = new ReportDataData { name = "Ann", department = "sales", area = "office", present = false, timeStamp = "9:00" };
            // Subline T(565) fills the second column with the department and T(564) with the area.
            // The null row adds nothing, so the expected text ends after the single data row.
            Assert.Equal(Line("who", "where", "state", "when") + T(40) + Line("Ann", "sales", "out", "9:00"), Csv(T(565), "in", row, null));
            Assert.Equal(Line("who", "where", "state", "when") + T(40) + Line("Ann", "office", "out", "9:00"), Csv(T(564), "in", row));
        }

        [Fact]
        public void TimeSublineDropsTheTimeColumnAndABlankStateLabelFallsBack()
        {
            var row = new ReportDataData { name = "Ann", present = true, timeStamp = "9:00" };
            // With subline T(562) the header loses its time column and the time stamp fills the
            // second column. The blank present label gives way to T(408).
            Assert.Equal(Line("who", "where", "state") + T(40) + Line("Ann", "9:00", T(408)), Csv(T(562), " ", row));
        }
    }
}
