namespace Net2WebAttendance.DAOs
{
    public class Operator
    {
        //
        // Properties
        //

        /// <summary>
        /// User ID of the operator (required).
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// ID of the operator's role set (required).
        /// </summary>
        public int OperatorRoleId { get; set; }
    }
}
