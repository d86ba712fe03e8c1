/*
 * Defines a callback type that receives a sender, a port name, a unit id and a boolean state.
 */
using Net2MgrBase;

namespace Messaging
{
    public delegate void MessageHandler(object sender, string portname, int unitid, bool state);

}
