using Net2WebAttendance.DAOs;

namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Describes the errors which can occur when trying to send a request.
    /// </summary>
    internal class HasWebSocketError
    {

#pragma warning disable 1591
        //
        // Properties
        //

        public int errorNo { get; private set; }

        public string param { get; private set; }

        /// <summary>
        /// Stores the enum as its int value so JSON carries the number; param stays null when not
        /// given.
        /// </summary>
        public HasWebSocketError(WebSocketError error, string param = null)
        {
            this.errorNo = (int)error;
            this.param = param;
        }
#pragma warning restore 1591
    }
}
