/*
 * Runs the whole service through ServiceHost.Started, with AccessDriver raising ACU events and a
 * WebClient connected through the backend. The tests check how events change presence, sign-outs,
 * output relays and the alarm. Each test sets its settings and texts in the configure callback,
 * then raises events and polls with ServiceHost.WaitFor. With a short timeout and Assert.False,
 * WaitFor shows that nothing happened. A sign-out is recognised as an event log entry holding
 * 1001, 2 and the user id between bars.
 */
using System;
using System.Linq;
using App.Visitors;
using B;
using Net2WebAttendance.DAOs;
using Xunit;

namespace Tests
{
    public class ControllerEventJobTests
    {
        private static string T(int slot) => Texts.Of(ServiceHost.Table, "Resource" + slot);

        /// <summary>
        /// The building name is the text at slot 265, the name under which the tests write the
        /// entrance, reader and alarm settings.
        /// </summary>
        private static string Building => T(265);

        private static void Enter(int userId, DateTime? time = null)
        {
            // Every entry is raised on device 1001 with 1 in the argument after it; calls differ
            // only by user and time.
            AccessDriver.RaiseAcuEvent(time ?? DateTime.Now, 1, 20, 0, 1001, 1, userId, 0);
        }

        private static bool SignedOut(int userId)
        {
            return AccessDriver.EventLog.Any(entry => entry.Contains("|1001|2|" + userId + "|"));
        }

        /// <summary>ScoreEntry and the time of day are written through formats in slots 595 and 522, so they get them.</summary>
        private static void Formats()
        {
            Texts.Set(ServiceHost.Table, 595, "{0}{1}{2}");
            Texts.Set(ServiceHost.Table, 522, "{0:HH:mm:ss}");
            Texts.Set(ServiceHost.Table, 594, "|");
        }

        [Fact]
        public void ExcludedReadersEventsAreIgnoredAndOthersMoveThePresence()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                // The reader list's keys are formats with the index, from slot 515.
                Texts.Set(ServiceHost.Table, 515, "overtime_{0}");
                h.Settings.SetOvertimeReaders(new System.Collections.Generic.List<int> { 2 });
            }))
            using (var client = new WebClient(host, 7))
            {
                // The client waits for its first people message before any event is raised, so the
                // updates that follow come from the events below.
                Assert.NotNull(client.Await("people"));
                // The event with 2, the listed reader, in place of 1 brings no update within 1.5
                // seconds. Neither does the event with 5 where Enter uses 20. Only Enter's own
                // event marks user 8 present.
                AccessDriver.RaiseAcuEvent(DateTime.Now, 1, 20, 0, 1001, 2, 8, 0);
                Assert.False(ServiceHost.WaitFor(() => client.Updates().Any(), 1500));
                AccessDriver.RaiseAcuEvent(DateTime.Now, 1, 5, 0, 1001, 1, 8, 0);
                Assert.False(ServiceHost.WaitFor(() => client.Updates().Any(), 1500));
                Enter(8);
                Assert.True(ServiceHost.WaitFor(() => client.Updates().Any(u => (int)u["id"] == 8 && (bool)u["present"])));
            }
        }

        [Fact]
        public void ClockModeReactsToItsOwnEventType()
        {
            using (var host = ServiceHost.Started(configure: h => h.Settings.SetEnableAutoClear(true)))
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // Once a clock record for user 8 is added and auto-clear is on, Enter's event
                // brings no update. The event with 70 in its third argument marks the user
                // present.
                AccessDriver.AddRow(new QueryGetUserClockRecords { UserID = 8, EventSubTypeID = 30, EventTime = DateTime.Now, SerialNumber = 1001 });
                Enter(8);
                Assert.False(ServiceHost.WaitFor(() => client.Updates().Any(), 1500));
                AccessDriver.RaiseAcuEvent(DateTime.Now, 1, 70, 0, 1001, 1, 8, 0);
                Assert.True(ServiceHost.WaitFor(() => client.Updates().Any(u => (int)u["id"] == 8 && (bool)u["present"])));
            }
        }

        [Fact]
        public void UserPresentLongerThanTheOccupancyTimeIsSignedOut()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                // Reader 1 marks the door's entrance direction; the list's keys are formats with the
                // index, from slot 514.
                Texts.Set(ServiceHost.Table, 514, "entrance_{0}");
                h.Settings.SetExitReaders(new System.Collections.Generic.List<int> { 1 });
                h.Settings.SetConfiguredCount(60);
            }))
            {
                // With the configured count at 60, the entry two hours old leads to user 8's
                // sign-out, while the one ten minutes old leaves user 7 in.
                Enter(7, DateTime.Now.AddMinutes(-10));
                Enter(8, DateTime.Now.AddHours(-2));
                Assert.True(ServiceHost.WaitFor(() => SignedOut(8)));
                Assert.False(SignedOut(7));
            }
        }

        [Fact]
        public void DailySignOutSignsEveryoneOutAtItsTime()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                Formats();
                h.Settings.SetEnableVisitor(true);
                // The clear time is two seconds ahead, so no sign-out shows within the first
                // second. After a further 1.5 second sleep the time has passed, and both users are
                // then signed out, including user 7, who entered after it.
                h.Settings.SetAutoClearTime(DateTime.Now.AddSeconds(2));
            }))
            {
                Enter(8);
                Assert.False(ServiceHost.WaitFor(() => SignedOut(8), 1000));
                System.Threading.Thread.Sleep(1500);
                Enter(7);
                Assert.True(ServiceHost.WaitFor(() => SignedOut(8) && SignedOut(7)));
            }
        }

        [Fact]
        public void EventOnTheConfiguredReaderPostponesTheSignOutUpToTheCap()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                Formats();
                // The stored postponement is written with the format in slot 62.
                Texts.Set(ServiceHost.Table, 62, "o");
                h.Settings.SetEnableVisitor(true);
                h.Settings.SetAutoClearTime(DateTime.Now.AddMinutes(30));
                h.Settings.SetDefaultCard(new GridPoint(1001, 1));
                h.Settings.SetPollInterval(5);
                h.Settings.SetRetryCount(4);
                AccessDriver.Users[8] = new Net2Base.DAO.Net2UserInfo(8) { FirstName = "Bob" };
            }))
            {
                // The reset time is read before the entry. The entry on 1001 reader 1, the default
                // card's point, moves it four hours later, the RetryCount set here. The new time
                // is stored under the key built from texts 1 and 7 with the round-trip format o,
                // so DateTime.Parse reads back the exact value.
                DateTime regular = host.Service.GetResetTime();
                Enter(8);
                string key = T(1) + "/" + T(7);
                Assert.True(ServiceHost.WaitFor(() => AccessDriver.Config.ContainsKey(key) && AccessDriver.Config[key] != string.Empty));
                Assert.Equal(regular.AddHours(4), DateTime.Parse(AccessDriver.Config[key]));
                Assert.Equal(regular.AddHours(4), host.Service.GetResetTime());
            }
        }

        [Fact]
        public void TriggeredEntranceInputSignsTheBuildingsUsersOut()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                Formats();
                // The entrance config names input in1|1 for the building. While the row says the
                // input is not pressed, no sign-out comes within a second.
                h.Settings.WriteEntranceConfig(Building, new ScoreEntry(Building, "in1|1"));
                AccessDriver.AddRow(new QueryGetInputStatus { IsPressed = false });
            }))
            {
                Enter(8);
                Assert.False(ServiceHost.WaitFor(() => SignedOut(8), 1000));
                ((QueryGetInputStatus)AccessDriver.Rows[typeof(QueryGetInputStatus)][0]).IsPressed = true;
                // The row added in configure is fetched back and changed in place. Sign-out is
                // then awaited for up to 15 seconds, longer than the default wait.
                Assert.True(ServiceHost.WaitFor(() => SignedOut(8), 15000));
            }
        }

        [Fact]
        public void OutputRelayFollowsWhetherTheBuildingIsEmpty()
        {
            using (var host = ServiceHost.Started(configure: h =>
            {
                Formats();
                h.Settings.WriteReaderConfig(Building, new ScoreEntry(Building, "mac1|2"));
            }))
            {
                // With the reader config naming mac1|2, output mac1/1 is on while the building is
                // empty and goes off once user 8 enters.
                Assert.True(ServiceHost.WaitFor(() => AccessDriver.Outputs.TryGetValue("mac1/1", out bool on) && on));
                Enter(8);
                Assert.True(ServiceHost.WaitFor(() => !AccessDriver.Outputs["mac1/1"]));
                // Switched on elsewhere, then requested on: the relay takes the switched state as its own.
                var relay = ServiceHost.Field<System.Collections.Generic.Dictionary<string, AlarmControl.OutputRelayController>>(host.Service, "m_toggleIoNumberMapping")[Building];
                AccessDriver.Outputs["mac1/1"] = true;
                relay.Active = true;
                Assert.True(relay.Output);
            }
        }

        [Fact]
        public void AlarmIsSwitchedOnWhenTheBuildingEmptiesAndOffByADoorEvent()
        {
            // The test keeps this row so it can change StatusFlag after the service has started.
            var info = new QueryGetAlarmACUInfo { StatusFlag = 0 };
            using (var host = ServiceHost.Started(configure: h =>
            {
                Formats();
                h.Settings.WriteAlarmAcu(Building, new AlarmACU(Building) { ACUSerial = 2001, ToggleIOMACAddress = "tog", ToggleIONumber = 1, AlarmOnDelay = 1, AlarmTimeOut = 30 });
                AccessDriver.AddRow(info);
                AccessDriver.Devices[2001] = new Net2Base.DAO.DeviceRecord { SerialNumber = 2001, DoorName = "alarm" };
            }))
            using (var client = new WebClient(host, 7))
            {
                Func<int> pulses = () => AccessDriver.EventLog.Count(entry => entry == "output|tog|0|True|1000");
                // The first pulse comes when the empty building's alarm is switched on after its
                // delay of 1. With StatusFlag at 1, the event on device 2001 sends the client a
                // message containing text 369. User 8's event on 1001 then gives the second pulse.
                Assert.True(ServiceHost.WaitFor(() => pulses() == 1));
                info.StatusFlag = 1;
                AccessDriver.RaiseAcuEvent(DateTime.Now, 2, 75, 80, 2001, 0, 0, 0);
                Assert.True(ServiceHost.WaitFor(() => client.Received.Any(m => m.Contains(T(369)))));
                AccessDriver.RaiseAcuEvent(DateTime.Now, 3, 16, 82, 1001, 1, 8, 0);
                Assert.True(ServiceHost.WaitFor(() => pulses() == 2));
            }
        }

        [Fact]
        public void RepeatedFailuresStopTheServiceAndStopEndsItsParts()
        {
            using (var host = ServiceHost.Started())
            {
                bool stopRequested = false;
                host.Service.StopRequested += (sender, e) => stopRequested = true;
                // With every query failing, entries are raised at most four times, 300 ms apart,
                // stopping once StopRequested has fired. Stop must then end the main thread and
                // drop the backend connection.
                AccessDriver.QueriesFail = true;
                for (int i = 0; i < 4 && !stopRequested; i++)
                {
                    Enter(8);
                    System.Threading.Thread.Sleep(300);
                }
                Assert.True(ServiceHost.WaitFor(() => stopRequested));
                host.Service.Stop();
                Assert.False(ServiceHost.Field<System.Threading.Thread>(host.Service, "m_mainThread").IsAlive);
                Assert.True(ServiceHost.WaitFor(() => !host.Backend.ServiceConnected));
            }
        }
    }
}
