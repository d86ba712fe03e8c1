/*
 * Holds one query row about an alarm controller, with every column nullable so missing values stay
 * null.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetAlarmACUInfo
    {
        //
        // Properties
        //

        public int? AlarmOutput { get; set; }

        public int? StatusFlag { get; set; }

        public bool? IsACUAccessible { get; set; }
    }
}
