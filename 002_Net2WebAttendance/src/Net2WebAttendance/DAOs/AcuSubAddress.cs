/*
 * Pairs a controller serial number with a sub-address as two changeable integers set by the
 * constructor.
 */
namespace Net2WebAttendance.DAOs
{
    public class AcuSubAddress
    {
        //
        // Properties
        //

        public int Serial { get; set; }

        public int SubAddress { get; set; }

        public AcuSubAddress(int serial, int subAddress)
        {
            Serial = serial;
            SubAddress = subAddress;
        }
    }
}
