/*
 * Holds a single nullable count returned by a query.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetCount
    {
        //
        // Properties
        //

        public int? Cnt { get; set; }
    }
}
