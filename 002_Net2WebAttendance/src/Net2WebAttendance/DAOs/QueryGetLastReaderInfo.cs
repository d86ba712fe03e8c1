/*
 * Holds one query row naming the user, controller serial, sub-address and time of the last reader
 * event, all nullable.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class QueryGetLastReaderInfo
    {
        //
        // Properties
        //

        public int? UserID { get; set; }

        public int? SerialNumber { get; set; }

        public int? SubAddress { get; set; }

        public DateTime? EventTime { get; set; }
    }
}
