/*
 * Holds a token's value, its numeric type and a lost flag.
 */
namespace Net2WebAttendance.DAOs
{
    public class Token_t
    {
        //
        // Properties
        //
        public string value { get; set; }

        public int type { get; set; }

        public bool isLost { get; set; }
    }
}
