/*
 * WebSocket connection states as ushort values, from Connecting = 0 to Closed = 3.
 */
namespace Net2Base.WebSocket
{
    public enum WebSocketState : ushort
    {
        Connecting = 0,
        Open       = 1,
        Closing    = 2,
        Closed     = 3
    }
}
