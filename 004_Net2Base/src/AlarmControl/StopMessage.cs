/*
 * A queue message whose job code is always 999 and whose log description is the reason given, or
 * "stop" when none is passed.
 */
namespace AlarmControl
{
    /// <summary>
    /// Ends the main loop (job code 999).
    /// </summary>
    public class StopMessage : IMessage
    {
        private readonly string reason;

        public StopMessage() : this("stop")
        {
        }

        public StopMessage(string reason)
        {
            this.reason = reason;
        }

        public int A()
        {
            return 999;
        }

        public string a()
        {
            return reason;
        }
    }
}
