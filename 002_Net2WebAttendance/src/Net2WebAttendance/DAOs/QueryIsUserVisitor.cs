/*
 * Holds the visitor tag string returned for one user.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryIsUserVisitor
    {
        //
        // Properties
        //
        public string VisitorTag { get; set; }
    }
}
