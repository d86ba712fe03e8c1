/*
 * Holds a report's titles, date and time strings, column captions, present and absent labels, a
 * flag to skip images, the report type and a subline.
 */
namespace Net2WebAttendance.DAOs
{
    public class ReportHeaderData
    {
        //
        // Properties
        //
        public string title { get; set; }
        public string subTitle { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public ReportColumnsHeaderData columns { get; set; }
        public ReportStatesHeaderData states { get; set; }
        public bool skipImages { get; set; }
        public string reportType { get; set; }
        public string subline { get; set; }
    }
}
