/*
 * Single-bit door status values that combine: 2|8 = 10 means PSU OK and door contact closed.
 */
namespace Net2Base.DAO
{
    public enum DoorStatusFlags
    {
        NoFlagSet = 0,
        IntruderAlarm = 1,
        PSUIsOK = 2,
        TamperStatusGood = 4,
        DoorContactClosed = 8,
        AlarmTripped = 16,
        DoorRelayEnergized = 32
    }
}
