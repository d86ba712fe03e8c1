/*
 * Delegate signatures for callbacks and events: plain actions, int notifications, providers and
 * predicates, and sender-plus-payload handlers carrying text, a network stream, a flag, a byte
 * buffer with its DataFormat, or an index.
 */
using System;
using System.Net.Sockets;

namespace App.Pairs
{
    public delegate void IntStringAction(int value, string text);

    public delegate void ObjectStringAction(object sender, string text);

    public delegate int IntProvider();

    public delegate void IntAction(int value);

    public delegate void NetworkStreamHandler(object sender, NetworkStream stream);

    public delegate void BoolHandler(object sender, bool value);

    /// <summary>
    /// IntCallback, IntAction and IntSignal share one signature but are distinct types, so one
    /// cannot be assigned to another without wrapping.
    /// </summary>
    public delegate void IntCallback(int value);

    public delegate void NoArgAction();

    public delegate bool IntPredicate(int value);

    public delegate void ByteArrayHandler(object sender, byte[] data, DataFormat format);

    public delegate void IndexChangedHandler(object sender, int index);

    public delegate void IntSignal(int value);

    public delegate void SimpleAction();

    public delegate void CompletionAction();

    /// <summary>
    /// Carries a timestamp and seven numeric fields of mixed int and short widths.
    /// </summary>
    public delegate void TimedRecordHandler(DateTime time, int value1, short value2, short value3, int value4, short value5, int value6, int value7);
}
