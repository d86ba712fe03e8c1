/*
 * Log severities ascending from Trace = 0 to Fatal = 5, so levels compare numerically.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace Net2Base.WebSocket
{
    public enum LogLevel
    {
        Trace, Debug, Info, Warn, Error, Fatal
    }
}
