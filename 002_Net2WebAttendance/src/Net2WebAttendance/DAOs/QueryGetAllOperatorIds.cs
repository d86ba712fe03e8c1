/*
 * Holds one query row with a nullable user id.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetAllOperatorIds
    {
        //
        // Properties
        //
        public int? UserID { get; set; }
    }
}
