/*
 * Sends each entry of the service event log to one log4net logger named after EventLogger, picking
 * Error, Warn or Info from the given EventLevel.
 */
using log4net;

namespace a
{
    public enum EventLevel
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// Writes an entry of the service's event log at the given level.
    /// </summary>
    public static class EventLogger
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(EventLogger));

        public static void A(string message, EventLevel level)
        {
            switch (level)
            {
                case EventLevel.Error:
                    Log.Error(message);
                    break;
                case EventLevel.Warning:
                    Log.Warn(message);
                    break;
                // Information lands here, as does any integer cast to EventLevel that matches none
                // of the three members.
                default:
                    Log.Info(message);
                    break;
            }
        }
    }
}
