namespace Net2WebAttendance.DAOs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// People update payload: new entries in full, changed ones sparse, removed ones by ID.
    /// </summary>
    internal class PeopleDataPayload
    {
        //
        // Properties
        //

        public bool init { get; set; }
        
        /// <summary>
        /// As users' clients reside in current time zone and Backend server can run in remote location (i.e. UTC) formatting a date on server doesn't work.
        /// 
        /// Therefore, we provide timestamps and let the client convert it into local time.
        /// </summary>
        public DateTime now
        {
            get
            {
                // Read when serialized, so the value is the server's local time at that moment,
                // not when the payload was built.
                return DateTime.Now;
            }
        }

        public List<UserPresenceInfo> create { get; set; }

        public List<UserPresenceInfoJson> update { get; set; }

        public List<int> delete { get; set; }

    }

    internal class WebSocketPeopleData
    {

        //
        // Properties
        //

        public string type { get; set; }

        public int seq { get; set; }

        public PeopleDataPayload payLoad { get; set; }

        /// <summary>
        /// The "people" tag is fixed; seq is passed in by the caller.
        /// </summary>
        public WebSocketPeopleData(int seq)
        {
            this.type = "people";
            this.seq = seq;
        }

    }
}
