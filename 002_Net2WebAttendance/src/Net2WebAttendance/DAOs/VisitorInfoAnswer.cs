/*
 * Wraps a VisitorInfo payload with the fixed message type visitor_info and a sequence number fixed
 * at construction.
 */
namespace Net2WebAttendance.DAOs
{
    internal class VisitorInfoAnswer
    {

        //
        // Properties
        //
        public string type { get { return "visitor_info"; } }

        public int seq { get; private set; }

        public VisitorInfo payLoad { get; set; }

        public VisitorInfoAnswer(int seq)
        {
            this.seq = seq;
        }
    }
}
