using log4net;
using System;
using System.Threading;
using System.Threading.Tasks;
using App.Resources;
using App.Visitors;

namespace AlarmControl
{
    internal class AlarmPoller
    {
        /// <summary>
        /// How many seconds to sleep between each poll of the alarm input.
        /// </summary>
        private const int _SleepTime = 3;
        /// <summary>
        /// Signals whether polling should go on or finish.
        /// </summary>
        private volatile bool _DoRun;

        /// <summary>
        /// Descriptor of the monitored input
        /// </summary>
        private ScoreEntry ArmingAlarm;
        /// <summary>
        /// Our Connection Data Class
        /// </summary>
        private AttendanceService2 BuildingConnection;
        private bool buildingJoined;

        /// <summary>
        /// Logging class
        /// </summary>
        private static readonly ILog AlarmLogger = LogManager.GetLogger(StringTable.Resource150());
        /// <summary>
        /// The task that polls the alarm input.
        /// </summary>
        private Task BuildingConnectionTask;

        /// <summary>
        /// Tracks whether the input has changed since polling started
        /// </summary>
        private ValueTracker EventBridged;
        /// <summary>
        /// Do we need to invert our signal
        /// </summary>
        private bool InvertIO;

        /// <summary>
        /// Raised when the input has changed and is active
        /// </summary>
        public event EventHandler Triggered;

        /// <summary>
        /// Gets the key of the monitored input
        /// </summary>
        public string Name
        {
            get
            {
                return this.ArmingAlarm.Key;
            }
        }

        /// <summary>
        /// IsLocked on the descriptor selects an inverted input, where a low level counts as
        /// active.
        /// </summary>
        public AlarmPoller(AttendanceService2 solutionConnection, ScoreEntry arminSignalDescriptor)
        {
            // Our service connector
            this.BuildingConnection = solutionConnection;

            // Representation of signal in config file
            this.ArmingAlarm = arminSignalDescriptor;

            // Input is inverted?
            this.InvertIO = arminSignalDescriptor.IsLocked;
        }

        /// <summary>
        /// Start polling
        /// </summary>
        public void Start()
        {
            if (this.BuildingConnectionTask == null)
            {
                AlarmLogger.Info(StringTable.Resource144());

                // The task is created only once. Start while already running only logs a warning.
                _DoRun = true;
                this.BuildingConnectionTask = new Task(Run);
                this.BuildingConnectionTask.Start();
            }
            else
            {
                AlarmLogger.Warn(StringTable.Resource145());
            }
        }

        /// <summary>
        /// Stop polling
        /// </summary>
        public void Stop()
        {
            this._DoRun = false;
            this.BuildingConnectionTask.Wait();
            this.BuildingConnectionTask.Dispose();
            this.BuildingConnectionTask = null;
            AlarmLogger.Info(StringTable.Resource146());
        }

        public void Run()
        {
            this.InitializePolling();
            this.PollInstance();
        }

        private void PollInstance()
        {
            // Triggered is raised on the first active poll after the input has changed since
            // polling began. It is not raised again until the input goes inactive.
            while (this._DoRun)
            {
                var connected = this.ReadAlarmInput();

                EventBridged.Update(connected);

                if (!this.buildingJoined && connected)
                {
                    this.CallEventHandler(connected);
                }
                else if (!connected)
                {
                    this.buildingJoined = false;
                }

                SleepWhileRunning(_SleepTime);
            }
        }

        private void InitializePolling()
        {
            // The first reading sets the baseline that later reads are compared against.
            EventBridged = new ValueTracker(ReadAlarmInput());

            ShowAlarmState();

            SleepWhileRunning(_SleepTime);
        }

        private void ShowAlarmState()
        {
            string alarmState = EventBridged.Value ? StringTable.Resource148() : StringTable.Resource147();
            AlarmLogger.Info(alarmState);
        }

        private void CallEventHandler(bool alarmRaised)
        {
            if (EventBridged.Changed)
            {
                AlarmLogger.Info(StringTable.Resource149());
                Triggered?.Invoke(this, EventArgs.Empty);
                this.buildingJoined = true;
            }
        }

        /// <summary>
        /// A read failure counts as inactive, so errors never raise Triggered. They do end the
        /// current active period.
        /// </summary>
        private bool ReadAlarmInput()
        {
            bool dataRow = false;
            try
            {
                if (this.InvertIO)
                {
                    dataRow = !this.BuildingConnection.GetInputStatus(this.ArmingAlarm);
                }
                else
                {
                    dataRow = this.BuildingConnection.GetInputStatus(this.ArmingAlarm);
                }
            }
            catch (Exception exception)
            {
                AlarmLogger.ErrorFormat(exception.Message);
                dataRow = false;
            }

            return dataRow;
        }

        /// <summary>
        /// The sleep is done in one-second steps so that Stop only waits up to about a second, not
        /// the whole period.
        /// </summary>
        private void SleepWhileRunning(int seconds)
        {
            for (int second = 1; second <= seconds; second++)
            {
                Thread.Sleep(1000);
                if (!this._DoRun)
                {
                    break;
                }
            }
        }
    }
}
