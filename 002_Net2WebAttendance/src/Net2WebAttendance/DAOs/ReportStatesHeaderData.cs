/*
 * Holds the two labels a report uses for present and absent.
 */
namespace Net2WebAttendance.DAOs
{
    public class ReportStatesHeaderData
    {
        //
        // Properties
        //

        public string present { get; set; }

        public string absent { get; set; }
    }
}
