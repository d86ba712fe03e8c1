/*
 * Holds one query row that maps a nullable field id to a name.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetCustomizedUserFieldNamesOrNulls
    {
        //
        // Properties
        //
        public int? FieldID { get; set; }
        public string Name { get; set; }
    }
}
