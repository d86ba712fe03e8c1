/*
 * Enums for WebSocket frame header fields: the final-fragment bit, the opcode and a reserved bit.
 */
namespace Net2Base.WebSocket
{
    internal enum Fin : byte
    {
        More  = 0,
        Final = 1
    }

    internal enum Opcode : byte
    {
        Cont   = 0x0,
        Text   = 0x1,
        Binary = 0x2,
        /// <summary>
        /// Close, Ping and Pong, from 0x8 upward, are control opcodes.
        /// </summary>
        Close  = 0x8,
        Ping   = 0x9,
        Pong   = 0xa
    }

    internal enum Rsv : byte
    {
        Off = 0,
        On  = 1
    }
}
