/*
 * Tests AlarmController on its own. Each controller is built over AttendanceService2 with the
 * AccessDriver, a ServiceHost's settings, one alarm ACU with toggle board tog, and no doors. A
 * switching pulse is counted as an event log entry for tog. The status the controller syncs comes
 * from the info row, whose StatusFlag a test sets before it calls SyncStatus.
 */
using System;
using System.Collections.Generic;
using AlarmControl;
using App.Visitors;
using B;
using Net2WebAttendance.DAOs;
using Xunit;

namespace Tests
{
    public class AlarmControllerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own host and info row,
        /// and Dispose stops that host's backend.
        /// </summary>
        private readonly ServiceHost host = new ServiceHost();
        private readonly QueryGetAlarmACUInfo info = new QueryGetAlarmACUInfo { StatusFlag = 0 };

        public AlarmControllerTests()
        {
            AccessDriver.AddRow(info);
        }

        private AlarmController Controller(bool prohibitSwitchingOff = false, int timeout = 30)
        {
            var acu = new AlarmACU("hq") { ACUSerial = 2001, ToggleIOMACAddress = "tog", ToggleIONumber = 1, AlarmOnDelay = 1, AlarmTimeOut = timeout, ProhibitSwitchingOffTheAlarm = prohibitSwitchingOff };
            return new AlarmController(new AttendanceService2(new AccessDriver(), host.Settings), acu, new List<Door>());
        }

        private static ClockEventMessage DoorEvent(int secondsAgo)
        {
            return new ClockEventMessage(DateTime.Now.AddSeconds(-secondsAgo), 1001, 1, 8, 0, "hq");
        }

        private static int Pulses() => AccessDriver.EventLog.FindAll(entry => entry == "output|tog|0|True|1000").Count;

        [Fact]
        public void ArmingWaitsUntilNoRecentDoorEventIsLeft()
        {
            var controller = Controller();
            int armed = 0;
            controller.Armed += (sender, e) => armed++;
            // A door event 5 seconds old holds arming back. After the same call with a
            // 30-second-old event, the second arming request raises Armed once.
            controller.AddOrUpdateDoorEvent(DoorEvent(5));
            controller.IsArmed = true;
            Assert.Equal(0, armed);
            controller.AddOrUpdateDoorEvent(DoorEvent(30));
            controller.IsArmed = true;
            Assert.Equal(1, armed);
        }

        [Fact]
        public void DoorEventSwitchesTheAlarmOffUnlessThatIsProhibited()
        {
            info.StatusFlag = 1;
            var prohibited = Controller(prohibitSwitchingOff: true);
            prohibited.SyncStatus();
            prohibited.AddOrUpdateDoorEvent(DoorEvent(0));
            // The prohibited controller's door event leaves no pulse, so the single pulse counted
            // next belongs to the other controller.
            Assert.Equal(0, Pulses());
            var controller = Controller();
            controller.SyncStatus();
            controller.AddOrUpdateDoorEvent(DoorEvent(0));
            Assert.Equal(1, Pulses());
            Assert.False(controller.IsIdle);
        }

        [Fact]
        public void UnconfirmedSwitchingTimesOutBackToIdle()
        {
            info.StatusFlag = 1;
            // A timeout of 0 lets the first CheckTimeouts call end the unconfirmed switching at
            // once.
            var controller = Controller(timeout: 0);
            controller.SyncStatus();
            controller.IsArmed = true;
            controller.AddOrUpdateDoorEvent(DoorEvent(0));
            Assert.False(controller.IsIdle);
            controller.CheckTimeouts();
            Assert.True(controller.IsIdle);
        }

        public void Dispose()
        {
            host.Backend.Dispose();
        }
    }
}
