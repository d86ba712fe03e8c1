/*
 * Holds one query row with a nullable department id and its name.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetDepartments
    {
        //
        // Properties
        //
        public int? DepartmentID { get; set; }
        public string DepartmentName { get; set; }
    }
}
