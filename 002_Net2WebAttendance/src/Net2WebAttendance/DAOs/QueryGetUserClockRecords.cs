/*
 * Holds one clock record row: user id, event subtype id, event time and controller serial number,
 * each nullable.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class QueryGetUserClockRecords
    {
        //
        // Properties
        //
        public Int32? UserID { get; set; }
        public Int32? EventSubTypeID { get; set; }
        public DateTime? EventTime { get; set; }
        public Int32? SerialNumber { get; set; }
    }
}
