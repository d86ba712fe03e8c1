using Net2WebAttendance.DAOs;

namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Describes the errors which can occur when trying to send a request.
    /// </summary>
    internal class WebSocketErrorData
    {
        //
        // Properties
        //

        public string type { get { return "error"; } }

        public int seq { get; private set; }

        public HasWebSocketError payLoad { get; private set; }
        

        public WebSocketErrorData(int seq, WebSocketError error, string param = null)
        {
            this.seq = seq;
            this.payLoad = new HasWebSocketError(error, param);
        }
        
    }
}
