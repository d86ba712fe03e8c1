using System.Timers;

namespace Net2SrvBase
{
    /// <summary>
    /// Runs a callback once, after a delay, on a timer thread.
    /// </summary>
    public class Scheduler
    {
        public delegate void ScheduleCallback(object state);

        /// <summary>
        /// Starts a one-shot timer that calls back with the state after delayMs; the timer is returned so
        /// that the caller can stop it, or start it again.
        /// </summary>
        public Timer a(double delayMs, ScheduleCallback callback, object state)
        {
            var timer = new Timer(delayMs) { AutoReset = false };
            timer.Elapsed += (sender, args) => callback(state);
            timer.Start();
            return timer;
        }
    }
}
