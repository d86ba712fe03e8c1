/*
 * Result codes with explicit numeric values; Success is 0, so an unset WebSocketError field reads
 * as Success.
 */
namespace Net2WebAttendance.DAOs
{
    public enum WebSocketError
    {
        Success = 0,
        NotAllowed = 21,
        ServerError = 22,
        DataTruncated = 23,
        DuplicatePIN = 30,
        DuplicateToken = 31,
        DuplicateCarRegistration = 32,
        FatalError = 100
    }
}
