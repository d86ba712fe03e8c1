namespace Net2WebAttendance.DAOs
{
    public class DeleteUser
    {
        //
        // Properties
        //

        /// <summary>
        /// Required property.
        /// 
        /// ID of a user which should be deleted.
        /// </summary>
        public int UserId { get; set; }
    }
}
