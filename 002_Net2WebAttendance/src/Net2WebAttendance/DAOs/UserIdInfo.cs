namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Wraps a user ID for JSON input and output.
    /// </summary>
    public class UserIdInfo
    {
        //
        // Properties
        //
        /// <summary>
        /// Net2 user identifier (required).
        /// </summary>
        public int userId { get; set; }
    }
}
