namespace Net2WebAttendance.DAOs
{
    using System;

    /// <summary>
    /// This structure is used to return state and time of clock in/out event to a Net2 Web Client.
    /// </summary>
    public class ClockInfo
    {

        //
        // Properties
        //

        public bool ClockedIn { get; set; }

        /// <summary>
        /// Null when no clock event time is known.
        /// </summary>
        public DateTime? EventTime { get; set; }

        public int Serial { get; set; }

        public ClockInfo(bool clockedIn, DateTime? eventTime, int serial)
        {
            this.ClockedIn = clockedIn;
            this.EventTime = eventTime;
            this.Serial = serial;
        }
    }
}
