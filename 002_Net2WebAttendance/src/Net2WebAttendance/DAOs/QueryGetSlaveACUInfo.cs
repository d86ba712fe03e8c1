/*
 * Holds one query row for a slave controller: its address, alarm output, status flag and
 * accessibility, all nullable.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class QueryGetSlaveACUInfo
    {
        //
        // Properties
        //
        public int? Address { get; set; }
        public int? AlarmOutput { get; set; }
        public int? StatusFlag { get; set; }
        public Boolean? IsACUAccessible { get; set; }
    }

}
