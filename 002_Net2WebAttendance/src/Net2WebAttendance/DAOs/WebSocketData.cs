/*
 * Holds one message to or from the web socket: a type text, a sequence number fixed by the
 * constructor, and a list of string payload items.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Collections.Generic;

    internal class WebSocketData
    {
        //
        // Properties
        //

        public string type { get; set; }

        public int seq { get; set; }

        public List<string> payLoad { get; set; }

        public WebSocketData(int seq)
        {
            this.seq = seq;
        }
    }
}
