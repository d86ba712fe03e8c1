/*
 * Coordinates arming and disarming of one building's alarm through a single toggle output that is
 * pulsed, and tracks each request in a small state machine of Idle, Arming, Disarming and Active.
 * Setting IsArmed reads the ACU's reported alarm state through the attendance service, then
 * SwitchAlarmOn or SwitchAlarmOff decides whether a request may start. Adding a card event also
 * calls SwitchAlarmOff. ApplyTimedOutput sends the pulse and starts a deadline. SetAlarmActive
 * returns the state to Idle once the ACU reports the expected change, while CheckTimeouts resets
 * it and reports an error if the deadline passes first. Card events wait in a list that ages out
 * after 20 seconds and is replayed to readers by FlushEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlarmControl
{
    using a;
    using log4net;
    using App.Resources;
    using App.Visitors;
    using Net2WebAttendance.DAOs;

    public class AlarmController
    {
        /// <summary>
        /// Only Idle lets SwitchAlarmOn or SwitchAlarmOff start a request. Active is the wait after
        /// a pulse sent to switch the alarm off, and Disarming is the wait after a pulse sent from
        /// Arming with an armed request. SetAlarmActive or CheckTimeouts ends each wait.
        /// </summary>
        private enum AlarmState
        {
            Idle = 0,
            Arming = 1,
            Disarming = 2,
            Active = 3
        }

        private AttendanceService2 _attendanceService;
        private AlarmState _alarmState;
        /// <summary>
        /// Deadline for the ACU to confirm a pulse, set by ApplyTimedOutput to now plus
        /// AlarmTimeOut seconds; it is MinValue until the first pulse.
        /// </summary>
        private DateTime _ToggleIOEventTimeout;
        private List<Door> _doors;

        private AlarmACU _alarmACU;

        /// <summary>
        /// Card events waiting to be replayed to their readers; AddOrUpdateDoorEvent keeps at most
        /// one event per matching serial, flags or mode.
        /// </summary>
        private List<ClockEventMessage> _cardEvents;

        /// <summary>
        /// The requested armed state; it keeps the new value even when the ACU call in the setter
        /// fails.
        /// </summary>
        private bool _isArmed;

        /// <summary>
        /// Backing field of IsAlarmActive: the alarm state last reported by the ACU, as opposed to
        /// the request held in _isArmed.
        /// </summary>
        private bool _alarmArmed;

        private static readonly ILog _logger = LogManager.GetLogger(StringTable.Resource130());

        /// <summary>
        /// Age after which RemoveExpiredEvents drops a stored card event: an event stamped 25
        /// seconds ago is removed, one stamped 15 seconds ago is kept.
        /// </summary>
        private TimeSpan _receivedTimeForFIFO = TimeSpan.FromSeconds(20);

        public event EventHandler Armed;

        public event EventHandler EventHandled;

        public event EventHandler EventsFlushed;

        /// <summary>
        /// These properties forward to the ACU configuration passed in, so alarmACU must not be
        /// null; the constructor already reads them for logging.
        /// </summary>
        public int AlarmOnDelay => _alarmACU.AlarmOnDelay;

        public int AcuSerial => _alarmACU.ACUSerial;

        public string ToggleIOMacAddress => _alarmACU.ToggleIOMACAddress;

        public int ToggleIONumber => _alarmACU.ToggleIONumber;

        public string BuildingName => _alarmACU.BuildingName;

        public bool IsAlarmActive { get => _alarmArmed; private set => _alarmArmed = value; }

        public bool IsIdle => _alarmState == AlarmState.Idle;

        /// <summary>
        /// doors is read only by the address lookup in IsMyDoor.
        /// </summary>
        public AlarmController(AttendanceService2 attendanceService, AlarmACU alarmACU, List<Door> doors)
        {
            _alarmState = AlarmState.Idle;
            _attendanceService = attendanceService;
            _alarmACU = alarmACU;
            _ToggleIOEventTimeout = DateTime.MinValue;
            _cardEvents = new List<ClockEventMessage>();
            _doors = doors;
            _logger.InfoFormat(StringTable.Resource94(), this.AcuSerial);
            _logger.InfoFormat(StringTable.Resource95(), this.AlarmOnDelay);
            _logger.InfoFormat(StringTable.Resource96(), alarmACU.AlarmOnDelay);
            _logger.InfoFormat(StringTable.Resource97(), this.BuildingName);
        }

        /// <summary>
        /// Setting refreshes IsAlarmActive from the ACU before switching, so SwitchAlarmOn and
        /// SwitchAlarmOff decide on the reported state. Any failure inside is logged and reported,
        /// while _isArmed keeps the new value.
        /// </summary>
        public bool IsArmed
        {
            get => _isArmed;
            set
            {
                _isArmed = value;
                try
                {
                    AlmACUInfo almACUInfo = _attendanceService.GetAlarmAcuInfo(this.AcuSerial);
                    SetAlarmActive(almACUInfo.IsAlarmOn);
                    if (_isArmed)
                    {
                        SwitchAlarmOn();
                    }
                    else
                    {
                        SwitchAlarmOff(false);
                    }
                }
                catch (Exception ex)
                {
                    string msg = StringTable.Resource98() + ex.Message;
                    _logger.Error(msg);
                    ErrorReporter.A(60, StringTable.Resource99(), msg);
                }
            }
        }

        /// <summary>
        /// Drives the toggle output off first, then takes the alarm state from the ACU; if the read
        /// fails, the ACU is treated as inaccessible with the alarm off. IsAlarmActive is set
        /// directly, so unlike SetAlarmActive no state transition or event cleanup happens.
        /// </summary>
        public void SyncStatus()
        {
            _attendanceService.SetOutput(this.ToggleIOMacAddress, this.ToggleIONumber, false);

            AlmACUInfo almACUInfo = null;
            //Read information about ACU status
            try
            {
                almACUInfo = _attendanceService.GetAlarmAcuInfo(this.AcuSerial);
            }
            catch (Exception ex)
            {
                var msg = string.Format(StringTable.Resource100(), ex.Message);
                almACUInfo = new AlmACUInfo(this.AcuSerial);
                almACUInfo.IsAccessible = false;
                almACUInfo.IsAlarmOn = false;
                almACUInfo.PulseDuration = 1;
                _logger.Error(msg);
                ErrorReporter.A(60, StringTable.Resource101(), msg);
            }

            IsAlarmActive = almACUInfo.IsAlarmOn;
        }

        /// <summary>
        /// Checks run in order and the first match returns: a withdrawn arm request during Arming
        /// or Disarming, then an armed Active wait with no card events left, then the two deadline
        /// checks. Example: with AlarmTimeOut 30, a switch-off pulse is reported as failed on the
        /// first call at least 30 seconds later if the ACU has not yet reported the alarm off.
        /// </summary>
        public void CheckTimeouts()
        {
            if (!IsArmed && (_alarmState == AlarmState.Arming || _alarmState == AlarmState.Disarming))
            {
                _logger.DebugFormat(StringTable.Resource102(), this.BuildingName, this.AcuSerial);
                // If configured, logs the session as closed because the arm request was withdrawn
                // before the ACU confirmed it.
                if (_alarmACU.AddAlarmDisarmedEvent)
                {
                    _logger.Debug(string.Format(StringTable.Resource103(), _alarmACU.ACUSerial));
                    _attendanceService.LogSessionClosed(_alarmACU.ACUSerial);
                }
                _alarmState = AlarmState.Idle;
                return;
            }

            if (IsArmed && _alarmState == AlarmState.Active && _cardEvents.Count == 0)
            {
                _logger.DebugFormat(StringTable.Resource104(), this.BuildingName, this.AcuSerial);
                _alarmState = AlarmState.Idle;
                return;
            }

            // Still being in Disarming at the deadline means the ACU never reported the alarm on
            // after the pulse sent from Arming.
            if (_alarmState == AlarmState.Disarming && DateTime.Now >= _ToggleIOEventTimeout)
            {
                var msg = string.Format(StringTable.Resource105(), this.BuildingName, this.ToggleIOMacAddress, this.ToggleIONumber, this.AcuSerial);
                _logger.Error(msg);
                ErrorReporter.A(60, StringTable.Resource106(), msg);

                _alarmState = AlarmState.Idle;
                return;
            }

            // Still being Active at the deadline means the ACU never reported the alarm off after
            // the switch-off pulse.
            if (_alarmState == AlarmState.Active && DateTime.Now >= _ToggleIOEventTimeout)
            {
                var msg = string.Format(StringTable.Resource107(), this.BuildingName, this.ToggleIOMacAddress, this.ToggleIONumber, this.AcuSerial);
                _logger.Error(msg);
                ErrorReporter.A(60, StringTable.Resource106(), msg);

                _alarmState = AlarmState.Idle;
            }
        }

        /// <summary>
        /// Sends one toggle pulse and waits for the ACU to confirm it. With false, it acts from any
        /// state except Active and goes Idle without pulsing when the ACU already reports the alarm
        /// off. With true, it acts only from Arming and goes Idle when the alarm is already on. A
        /// pulse sets the wait state and the deadline, and any exception returns the state to Idle.
        /// </summary>
        public void ApplyTimedOutput(bool alarmArmed)
        {
            try
            {
                if (!alarmArmed && _alarmState != AlarmState.Active)
                {
                    if (!_attendanceService.GetAlarmAcuInfo(this.AcuSerial).IsAlarmOn)
                    {
                        _logger.WarnFormat(StringTable.Resource108(), this.BuildingName, this.AcuSerial);
                        _alarmState = AlarmState.Idle;
                        return;
                    }

                    _logger.DebugFormat(StringTable.Resource109(), this.ToggleIOMacAddress, this.ToggleIONumber, 1000, this.BuildingName, this.AcuSerial);
                    // Both branches pulse the same output with the same argument, so each branch
                    // first checks the ACU state to avoid pulsing toward the state already
                    // reported.
                    _attendanceService.PulseOutput(this.ToggleIOMacAddress, this.ToggleIONumber, 1000);

                    _alarmState = AlarmState.Active;
                    _ToggleIOEventTimeout = DateTime.Now.Add(TimeSpan.FromSeconds(_alarmACU.AlarmTimeOut));
                }
                else if (alarmArmed && _alarmState == AlarmState.Arming)
                {
                    if (_attendanceService.GetAlarmAcuInfo(this.AcuSerial).IsAlarmOn)
                    {
                        _logger.WarnFormat(StringTable.Resource110(), this.BuildingName, this.AcuSerial);
                        _alarmState = AlarmState.Idle;
                        return;
                    }

                    _logger.DebugFormat(StringTable.Resource111(), this.ToggleIOMacAddress, this.ToggleIONumber, 1000, this.BuildingName, this.AcuSerial);
                    _attendanceService.PulseOutput(this.ToggleIOMacAddress, this.ToggleIONumber, 1000);

                    // Disarming here is the wait for the ACU to report the alarm on;
                    // SetAlarmActive(true) ends it.
                    _alarmState = AlarmState.Disarming;
                    _ToggleIOEventTimeout = DateTime.Now.Add(TimeSpan.FromSeconds(_alarmACU.AlarmTimeOut));
                }
                else
                {
                    // Any other pairing of request and state is only logged.
                    _logger.DebugFormat(StringTable.Resource112(), alarmArmed ? StringTable.Resource114() : StringTable.Resource113(), _alarmState, this.BuildingName, this.AcuSerial);
                }
            }
            catch (Exception ex)
            {
                _alarmState = AlarmState.Idle;
                var msg = string.Format(StringTable.Resource115(), alarmArmed, ex.Message, this.BuildingName, this.AcuSerial);
                _logger.Error(msg);
                ErrorReporter.A(60, StringTable.Resource106(), msg);
            }
        }

        /// <summary>
        /// Acts only when the reported state changes. It ends the wait that expected this report:
        /// on while Disarming, off while Active. When the alarm goes off, card events older than 20
        /// seconds are dropped and those carrying the ACU's own serial are passed to EventHandled.
        /// </summary>
        public void SetAlarmActive(bool alarmArmed)
        {
            if (this.IsAlarmActive != alarmArmed)
            {
                this.IsAlarmActive = alarmArmed;

                _logger.DebugFormat(StringTable.Resource116(), this.AcuSerial, GetAlarmStateString(alarmArmed), this.BuildingName);

                if (_alarmState == AlarmState.Disarming && alarmArmed)
                {
                    _alarmState = AlarmState.Idle;
                }
                else if (_alarmState == AlarmState.Active && !alarmArmed)
                {
                    _alarmState = AlarmState.Idle;
                }

                if (!alarmArmed)
                {
                    RemoveExpiredEvents(this.AcuSerial);
                }
            }
        }

        /// <summary>
        /// Does nothing when switching the alarm off is prohibited. Otherwise it replaces every
        /// stored event that shares the serial, the flags or the mode with the new one. It then
        /// forces the alarm off and replays the events.
        /// </summary>
        public void AddOrUpdateDoorEvent(ClockEventMessage cardEvent)
        {
            if (_alarmACU.ProhibitSwitchingOffTheAlarm)
            {
                _logger.Debug(string.Format(StringTable.Resource117(), cardEvent.Mode(), cardEvent.Serial()));
                return;
            }

            // Iterates over a copy so events can be removed from the list inside the loop.
            var cardEventsRemoveList = _cardEvents.ToList();
            foreach (var localCardEvent in cardEventsRemoveList)
            {
                if (localCardEvent.Serial() == cardEvent.Serial() || localCardEvent.Flags() == cardEvent.Flags() || localCardEvent.Mode() == cardEvent.Mode())
                {
                    _cardEvents.Remove(localCardEvent);
                    _logger.DebugFormat(StringTable.Resource118()
                        , localCardEvent.Mode(), localCardEvent.Flags(), localCardEvent.Serial(), localCardEvent.EventTime(), this.BuildingName);
                }
            }

            _cardEvents.Add(cardEvent);

            _logger.DebugFormat(StringTable.Resource119()
                , cardEvent.Mode(), cardEvent.Flags(), cardEvent.Serial(), cardEvent.EventTime(), _cardEvents.Count, this.BuildingName);

            // Must run before FlushEvents: a switch-off that pulses puts the state in Active,
            // which FlushEvents requires.
            SwitchAlarmOff(true);
            FlushEvents();
        }

        /// <summary>
        /// Walks a copy of the list. An event older than _receivedTimeForFIFO is dropped with only
        /// a debug log. Otherwise, an event whose serial equals cardNumber is removed before being
        /// passed as sender to EventHandled, so it stays removed even if a handler throws; the
        /// exception is logged and the loop continues.
        /// </summary>
        public void RemoveExpiredEvents(int cardNumber)
        {
            var cardEventsRemoveList = _cardEvents.ToList();
            foreach (var localCardEvent in cardEventsRemoveList)
            {
                if (localCardEvent.EventTime() <= DateTime.Now - _receivedTimeForFIFO)
                {
                    _cardEvents.Remove(localCardEvent);
                    _logger.DebugFormat(StringTable.Resource120(), localCardEvent.Mode(), localCardEvent.Flags(), localCardEvent.Serial(), localCardEvent.EventTime(), this.BuildingName);
                }
                else if (localCardEvent.Serial() == cardNumber)
                {
                    _cardEvents.Remove(localCardEvent);

                    try
                    {
                        EventHandled?.Invoke(localCardEvent, EventArgs.Empty);
                        _logger.DebugFormat(StringTable.Resource121(), localCardEvent.Mode(), localCardEvent.Flags(), localCardEvent.Serial(), this.BuildingName);
                    }
                    catch (Exception ex)
                    {
                        _logger.ErrorFormat(StringTable.Resource122(), localCardEvent.Mode(), localCardEvent.Flags(), localCardEvent.Serial(), localCardEvent.SubAddress(), ex.Message, this.BuildingName);
                    }
                }
            }
        }

        /// <summary>
        /// Sets each stored event's reader mode from its serial and sub-address, but only while a
        /// switch-off pulse awaits confirmation. A failure for one reader is only warned about, and
        /// EventsFlushed is raised once after the loop regardless. The list is not cleared here.
        /// </summary>
        public void FlushEvents()
        {
            if (_alarmState == AlarmState.Active && _cardEvents.Count > 0)
            {
                foreach (var cardEvent in _cardEvents)
                {
                    try
                    {
                        _logger.DebugFormat(StringTable.Resource123(), cardEvent.Serial(), cardEvent.SubAddress());
                        _attendanceService.SetReaderMode(cardEvent.Serial(), (int)cardEvent.SubAddress());
                    }
                    catch (Exception ex)
                    {
                        _logger.Warn(ex.Message);
                    }
                }

                EventsFlushed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts an arm request only from Idle, with the alarm reported off and no card event
        /// younger than 20 seconds left. It moves to Arming, optionally logs the session as opened,
        /// and raises Armed without pulsing the output itself.
        /// </summary>
        private void SwitchAlarmOn()
        {
            if (!IsIdle)
            {
                return;
            }

            //Do not proceed building switching on if the alarm is already on
            if (IsAlarmActive)
            {
                return;
            }

            RemoveExpiredEvents(-1); // call it to remove all elapsed events from alarm join FIFO if any

            //Do not proceed if we have any other activated doors used
            if (_cardEvents.Count > 0)
            {
                return;
            }

            _alarmState = AlarmState.Arming;

            if (_alarmACU.AddAlarmArmedEvent)
            {
                _logger.Debug(string.Format(StringTable.Resource124(), _alarmACU.ACUSerial));
                _attendanceService.LogSessionOpened(_alarmACU.ACUSerial);
            }

            Armed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Starts a switch-off only from Idle with the alarm reported on. forceOff, passed for card
        /// events, bypasses the card-only setting but not the prohibition. The disarmed event is
        /// logged before ApplyTimedOutput, which may still decide not to pulse.
        /// </summary>
        private void SwitchAlarmOff(bool forceOff)
        {
            if (!IsIdle || !this.IsAlarmActive)
            {
                return;
            }

            if ((!forceOff && _alarmACU.SwitchTheAlarmOffByCardOnly) || _alarmACU.ProhibitSwitchingOffTheAlarm)
            {
                _logger.Debug(
                    string.Format(StringTable.Resource125(), IsIdle)
                    + string.Format(StringTable.Resource126(), this.IsAlarmActive, forceOff)
                    + string.Format(StringTable.Resource127(), _alarmACU.SwitchTheAlarmOffByCardOnly)
                    + string.Format(StringTable.Resource128(), _alarmACU.ProhibitSwitchingOffTheAlarm));
                return;
            }

            if (_alarmACU.AddAlarmDisarmedEvent)
            {
                _logger.Debug(string.Format(StringTable.Resource129(), _alarmACU.ACUSerial));
                _attendanceService.LogSessionClosed(_alarmACU.ACUSerial);
            }

            this.ApplyTimedOutput(false);
        }

        /// <summary>
        /// Linear search of the configured doors by address.
        /// </summary>
        private bool IsMyDoor(int doorNo)
        {
            foreach (var door in _doors)
            {
                if (door.address == doorNo)
                {
                    return true;
                }
            }

            return false;
        }

        private string GetAlarmStateString(bool isAlarm)
        {
            return isAlarm ? StringTable.Resource114() : StringTable.Resource113();
        }
    }
}
