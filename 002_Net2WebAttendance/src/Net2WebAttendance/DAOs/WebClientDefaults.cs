/*
 * Declares an internal class with no members.
 */
namespace Net2WebAttendance.DAOs
{
    internal class WebClientDefaults
    {
    }
}
