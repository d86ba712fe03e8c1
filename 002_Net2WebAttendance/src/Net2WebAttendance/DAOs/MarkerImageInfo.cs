namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Describes on informations regarding to a selected Marker
    /// </summary>
    public class MarkerImageInfo
    {
        //
        // Properties
        //

        public string name { get; set; }

        /// <summary>
        /// Image content as a string, sent to clients unchanged.
        /// </summary>
        public string image { get; set; }

        public bool isMusterPoint { get; set; }
    }
}
