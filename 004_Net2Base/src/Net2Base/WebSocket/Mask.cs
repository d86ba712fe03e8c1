/*
 * Whether a frame's payload is masked, as an on/off byte.
 */
namespace Net2Base.WebSocket
{
    internal enum Mask : byte
    {
        Off = 0,
        On  = 1
    }
}
