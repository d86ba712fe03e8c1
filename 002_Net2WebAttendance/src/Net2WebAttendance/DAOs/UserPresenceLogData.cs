namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Internal data structure to specify present changes of people to be written into log.
    /// </summary>
    internal class UserPresenceLogData
    {

        //
        // Properties
        //

        public int Serial { get; set; }

        public int SubAddress { get; set; }

        public bool Present { get; set; }

        public override string ToString()
        {
            // Log text for one presence change at a device position.
            return string.Format("UPLD -> Serial: {0}, subAddress: {1}, Present: {2}.", this.Serial, this.SubAddress, this.Present);
        }
    }
}
