/*
 * Holds one query row for a named area, including a nullable flag for the outside world.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetNamedAreas
    {
        //
        // Properties
        //
        public int? AreaID { get; set; }
        public string AreaName { get; set; }
        public bool? OutsideWorld { get; set; }
    }
}
