/*
 * Holds one query row describing a user: names, department, image data, marker, visitor tag and
 * extra field, with the user and department ids as nullable integers.
 */
namespace Net2WebAttendance.DAOs
{
    public class QueryGetUserInfo
    {
        //
        // Properties
        //
        public int? UserID { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string DepartmentName { get; set; }
        public int? DepartmentID { get; set; }
        public string ImageData { get; set; }
        public string Marker { get; set; }
        public string VisitorTag { get; set; }
        public string ExtraField { get; set; }
    }
}
