/*
 * Wraps initialization data for a client with the type backend_initialize and a sequence number.
 * The constructor sets both, but both stay publicly writable.
 */
namespace Net2WebAttendance.DAOs
{
    public class WebSocketBackendInitializationData
    {
        //
        // Properties
        //

        public string type { get; set; }

        public int seq { get; set; }

        public WebAttendanceInitializationData payLoad { get; set; }

        public WebSocketBackendInitializationData(int seq)
        {
            this.type = "backend_initialize";
            this.seq = seq;
        }
    }
}
