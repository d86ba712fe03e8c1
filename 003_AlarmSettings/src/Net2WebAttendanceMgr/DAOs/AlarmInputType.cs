/*
 * Lists three integer-backed modes for an alarm input; zero is NOT_USED.
 */
namespace Net2WebAttendanceMgr.DAOs
{
    public enum AlarmInputType
    {
        /// <summary>
        /// Explicit values keep each integer fixed even if members are reordered.
        /// </summary>
        NOT_USED = 0, OPEN_IS_ARMED = 1, OPEN_IS_DISARMED = 2
    }
}
