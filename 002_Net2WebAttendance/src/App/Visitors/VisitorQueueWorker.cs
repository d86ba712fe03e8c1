using A;
using System.Collections.Generic;
using log4net;
using Net2WebAttendance.DAOs;
using System.Threading;
using AlarmControl;
using App.Resources;
using System.Linq;

namespace App.Visitors
{
    /// <summary>
    /// Background thread that polls for pending visitor entries, starting as soon as it is
    /// constructed.
    /// </summary>
    public class VisitorQueueWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(StringTable.Resource440());
        private readonly AttendanceService2 _net2DatabaseAccess;
        private readonly AttendanceWebSettings _config;

        private readonly Thread _thread;
        /// <summary>
        /// Volatile so Stop's write is seen by the polling thread without a lock.
        /// </summary>
        private volatile bool _isRunning;

        private readonly object _lockObject = new object();

        public VisitorQueueWorker(AttendanceService2 net2DatabaseAccess, AttendanceWebSettings config)
        {
            _net2DatabaseAccess = net2DatabaseAccess;
            _config = config;
            _isRunning = true;
            _thread = new Thread(NotificationManager);
            _thread.Start();
        }

        private void NotificationManager()
        {
            Log.Debug(StringTable.Resource437());
            while (_isRunning)
            {
                List<VisitorEntry> notifications = _net2DatabaseAccess.GetInvalidVisitors();
                if (notifications.Any())
                {
                    Log.Debug(string.Format(StringTable.Resource438(), notifications.Count));
                    notifications.ForEach(SendMessage);
                }
                // Rechecked under the lock, so a Stop that arrives during processing skips the wait
                // instead of sleeping.
                lock (_lockObject)
                {
                    if (_isRunning)
                    {
                        // Waits up to 600000 ms (10 minutes) between polls, waking early when Stop
                        // pulses the lock.
                        Monitor.Wait(_lockObject, 600000);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the thread which checks for notifications in the DB
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            // The pulse is lost if the thread is not yet waiting, which is why the loop also
            // checks _isRunning under the lock before waiting.
            lock (_lockObject)
            {
                Monitor.Pulse(_lockObject);
            }
            // Blocks until the current poll, and any messages it is sending, have finished.
            _thread?.Join();
            Log.Debug(StringTable.Resource439());
        }

        /// <summary>
        /// Sends the message
        /// </summary>
        /// <param name="notification">The notification</param>
        private void SendMessage(VisitorEntry notification)
        {
            _net2DatabaseAccess.RemoveUser(notification.A());
            Log.Debug(string.Format(StringTable.Resource441(), notification.a(), notification.A()));
        }
    }
}
