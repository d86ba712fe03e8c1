/*
 * Holds one query row with a nullable user id and a full name.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetInvalidVisitors
    {
        //
        // Properties
        //
        public int? UserID { get; set; }
        public string FullName { get; set; }
    }
}
