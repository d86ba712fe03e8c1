/*
 * Carries the four column captions of a report: person, subline, state and time.
 */
namespace Net2WebAttendance.DAOs
{
    public class ReportColumnsHeaderData
    {
        //
        // Properties
        //

        public string Person { get; set; }

        public string Subline { get; set; }

        public string State { get; set; }

        public string Time { get; set; }
    }
}
