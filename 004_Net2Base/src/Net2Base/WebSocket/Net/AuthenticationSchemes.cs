/*
 * Authentication schemes as single-bit values that can be OR'd together; None is zero.
 */
using System.Net.Sockets;
using S = System.Net;

namespace Net2Base.WebSocket.Net
{
    public enum AuthenticationSchemes
    {
        None = 0x0,
        Digest = 0x1,
        Basic = 0x8,
        Anonymous = 0x8000,
    }
}
