/*
 * Holds visitor handling options: two mode flags, whether search is mandatory, the maximum number
 * of days ahead, a department and the names of disabled fields.
 */
namespace Net2WebAttendance.DAOs
{
    public class VisitorSettings
    {
        //
        // Properties
        //

        public bool isRcpt { get; set; }

        public bool isDiy { get; set; }

        public bool searchMandatory { get; set; }

        public int maxDaysAhead { get; set; }

        public string department { get; set; }

        public string[] disabledFields { get; set; }
    }
}
