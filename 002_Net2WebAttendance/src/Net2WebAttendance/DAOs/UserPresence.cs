namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Internal data structure to specify present state of people
    /// </summary>
    internal class UserPresence
    {

        //
        // Properties
        //

        public int UserId { get; set; }

        public bool Present { get; set; }

        public string Area { get; set; }

        public override string ToString()
        {
            // Text for logs; a null area prints as empty quotes.
            return string.Format("UserID: {0}, Present: {1}, Area: '{2}'.", this.UserId, this.Present, this.Area);

        }
    }
}
