/*
 * Records the controller serial number, sub-address and event time of a reader event. The
 * constructor requires the two numbers, while the time may be null.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class ReaderInfo
    {
        //
        // Properties
        //
        public int SerialNumber { get; set; }
        public int SubAddress { get; set; }

        public DateTime? EventTime { get; set; }

        public ReaderInfo(int serialNumber, int subAddress, DateTime? eventTime)
        {
            this.SerialNumber = serialNumber;
            this.SubAddress = subAddress;
            this.EventTime = eventTime;
        }
    }
}
