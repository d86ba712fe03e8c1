/*
 * Tests each page of the configuration form through ConfigHost. A test reaches a page and its
 * panel by reflection, changes their controls as a user would, calls Save, and reads back the
 * settings the service would read through ConfigHost.Saved. AccessDriver supplies the devices, IO
 * boards and query rows. ConfigHost's constructor fills the text tables the pages format with, and
 * some tests add rows, texts or settings of their own, through the configure callback or directly.
 * Besides saving, the tests cover validity rules, linked check boxes, logo fitting, adding and
 * removing buildings, and a refused save that shows a modal error.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlarmSettings;
using B;
using Net2Base.DAO;
using Net2WebAttendance.DAOs;
using Net2WebAttendanceMgr.Controller;
using Net2WebAttendanceMgr.DAOs;
using Net2WebAttendanceMgr.View;
using Xunit;

namespace Tests
{
    public class ConfigPageTests
    {
        [Fact]
        public void AttendancePageSavesWhatTheServiceReads()
        {
            // ConfigHost runs configure before it builds the form, so visitors are already enabled
            // in the service settings when the form is created.
            using (var config = new ConfigHost(service => service.Settings.SetEnableVisitor(true)))
            {
                var panel = config.Panel<AttendanceSettingsControl>(config.Page<AdditionalSettingsCtrl>());
                ConfigHost.Get<CheckBox>(panel, "singleClickCheckBox").Checked = true;
                // Index 1 picks the second reader entry. The save below gives it back as the
                // default card's point 1001, 1, which is the door's serial and its reader 1.
                ConfigHost.Get<ComboBox>(panel, "overtimeReaderComboBox").SelectedIndex = 1;
                ConfigHost.Get<NumericUpDown>(panel, "cancelClearHoursUpDown").Value = 8;
                ConfigHost.Get<NumericUpDown>(panel, "clearDelayHoursUpDown").Value = 3;
                Assert.True(config.Form.Save());
                // The controls come back under other getters: the single-click box as GetUseSsl,
                // the clear delay of 3 as GetPollInterval, and the cancel time of 8 as
                // GetRetryCount.
                var saved = ConfigHost.Saved();
                Assert.True(saved.GetUseSsl());
                Assert.Equal(3, saved.GetPollInterval());
                Assert.Equal(8, saved.GetRetryCount());
                Assert.Equal(1001, saved.GetDefaultCard().PointX);
                Assert.Equal(1, saved.GetDefaultCard().PointY);
            }
        }

        [Fact]
        public void AttendancePageIsInvalidUnseenWithAReaderAndKeepsTheDelayWithinTheCancel()
        {
            using (var config = new ConfigHost(service => service.Settings.SetEnableVisitor(true)))
            using (var form = new Form())
            {
                // The page is built by hand on a bare Form with fresh ControllerSettings, so the
                // reader options can be given before Init. Their key 1001|1 is what ConfigHost's
                // format {0}{1}{2} and separator | produce for door 1001 and reader 1.
                var page = new AdditionalSettingsCtrl(form, new ControllerSettings(), new ToolTip());
                page.Net2Readers = new List<A.OvertimeReaderOption> { new A.OvertimeReaderOption(null, "none"), new A.OvertimeReaderOption("1001|1", "front in") };
                page.Init();
                var panel = config.Panel<AttendanceSettingsControl>(page);
                ConfigHost.Get<ComboBox>(panel, "overtimeReaderComboBox").SelectedIndex = 1;
                // With a reader chosen, the page reports invalid until Activate has been called.
                // After Activate, the same selection is valid.
                Assert.False(page.IsValid());
                page.Activate();
                Assert.True(page.IsValid());
                // The delay is capped by the cancel time: setting the cancel time to 4 and then
                // the delay to 6 leaves the delay at 4.
                panel.CancelClearHours = 4;
                panel.ClearDelayHours = 6;
                Assert.Equal(4, panel.ClearDelayHours);
            }
        }

        [Fact]
        public void IgnoredReaderIsSavedAndMarkedOnTheDoorThatOtherPagesShare()
        {
            using (var config = new ConfigHost())
            {
                // Ticking the first row of the ignore panel saves reader 1 in the overtime
                // readers. It also sets bit 1 of ToDirectionFlag on the one door in the
                // ReaderAccessCtrl page's device list, as BitFlags.A tests it.
                var panel = config.Panel<ReaderIgnorePanel>(config.Page<SelectAcusToIgnoreCtrl>());
                var row = ConfigHost.Get<IList>(panel, "readerRows")[0];
                ConfigHost.Get<CheckBox>(row, "checkBox").Checked = true;
                Assert.True(config.Form.Save());
                Assert.Equal(new[] { 1 }, ConfigHost.Saved().GetOvertimeReaders());
                var door = ConfigHost.Get<List<DeviceRecord>>(config.Page<ReaderAccessCtrl>(), "m_devices").Single();
                Assert.True(BitFlags.A(door.ToDirectionFlag, 1));
            }
        }

        [Fact]
        public void AlarmPageSavesTheBuildingsAlarmAcuAndItsIoBoards()
        {
            string building = null;
            using (var config = new ConfigHost(service =>
            {
                // The building name is the text under Resource265 in the service's table. The same
                // name is the key looked up in rAlarmSwitchingPro below.
                building = Texts.Of(ServiceHost.Table, "Resource265");
                service.Settings.WriteAlarmAcu(building, new AlarmACU(building) { ACUSerial = 1001, ToggleIOMACAddress = "mac1", ToggleIONumber = 2, AlarmOnDelay = 30, AlarmTimeOut = 60 });
                service.Settings.WriteEntranceConfig(building, new App.Visitors.ScoreEntry(building, "mac1", 3) { IsLocked = true });
            }))
            {
                var panel = config.Panel<AlarmSettingsControl>(config.Show<AlarmSettingsCtrl>());
                var controls = ConfigHost.Get<IDictionary>(panel, "rAlarmSwitchingPro")[building];
                var acu = ConfigHost.Get<object>(controls, "alarmAcuControls");
                // Only the on-delay changes, from 30 to 45. The serial 1001 and the IO number 2
                // written before the form opened come back as they were, and so do the entrance
                // record's label, count and lock.
                ConfigHost.Get<NumericUpDown>(acu, "alarmOnDelayInput").Value = 45;
                Assert.True(config.Form.Save());
                var saved = ConfigHost.Saved();
                var alarm = saved.ReadAlarmAcu(building);
                Assert.Equal(1001, alarm.ACUSerial);
                Assert.Equal(45, alarm.AlarmOnDelay);
                Assert.Equal(2, alarm.ToggleIONumber);
                var clearing = saved.ReadEntranceConfig(building);
                Assert.Equal("mac1", clearing.Label);
                Assert.Equal(3, clearing.Count);
                Assert.True(clearing.IsLocked);
            }
        }

        [Fact]
        public void AlarmAcuValidationReportsThePulseTheOpeningAndTheAlarmUsers()
        {
            using (var config = new ConfigHost())
            {
                // One ACU properties row and one alarm user row make Validate return three lines,
                // one of which holds the user's first name. Once the properties row is removed
                // from the rows kept by type, Validate returns a single line.
                AccessDriver.AddRow(new QueryGetAlarmACUProperties { AlarmInput = 1, AlarmOutput = 0, OpenAfter3 = true, PeripheralName = "hq" });
                AccessDriver.AddRow(new QueryGetAlarmUsers { FirstName = "Ann", Surname = "Lee" });
                // A user's line is formatted with slot 360.
                Texts.Set(ConfigHost.Table, 360, "{0} {1} {2}");
                var result = config.Page<AlarmSettingsCtrl>().Validate(new AlarmACUValidationParams { AlarmACU = 1001, SlaveACUs = new List<int>() });
                Assert.Equal(3, result.Count);
                Assert.Contains(result, line => line.Contains("Ann"));
                AccessDriver.Rows.Remove(typeof(QueryGetAlarmACUProperties));
                Assert.Single(config.Page<AlarmSettingsCtrl>().Validate(new AlarmACUValidationParams { AlarmACU = 1001, SlaveACUs = new List<int>() }));
            }
        }

        [Fact]
        public void TickedEntranceReaderIsSavedWithItsMirroredOutsideReader()
        {
            using (var config = new ConfigHost())
            {
                var panel = config.Panel<ReaderAccessPanel>(config.Page<ReaderAccessCtrl>());
                // The door yields a row for each side, told apart by IsToSide.
                var rows = ConfigHost.Get<IList>(panel, "readerRows").Cast<object>().ToList();
                var toSide = rows.First(row => ConfigHost.Get<bool>(row, "IsToSide"));
                var fromSide = rows.First(row => !ConfigHost.Get<bool>(row, "IsToSide"));
                // Ticking entrance on the to side also ticks outside on the from side and disables
                // outside on the to side. The save then stores the to reader, 1, as ignored and
                // the from reader, 2, as entrance.
                ConfigHost.Get<CheckBox>(toSide, "EntranceCheckBox").Checked = true;
                Assert.True(ConfigHost.Get<CheckBox>(fromSide, "OutsideCheckBox").Checked);
                Assert.False(ConfigHost.Get<CheckBox>(toSide, "OutsideCheckBox").Enabled);
                Assert.True(config.Form.Save());
                var saved = ConfigHost.Saved();
                Assert.Equal(new[] { 1 }, saved.GetIgnoredReaders());
                Assert.Equal(new[] { 2 }, saved.GetEntranceReaders());
            }
        }

        [Fact]
        public void SingleReaderLineBoxesExcludeEachOther()
        {
            // The door is set to give access in one direction only before the form is built. In
            // its first row, ticking outside disables entrance.
            using (var config = new ConfigHost(service => AccessDriver.Devices[1001].FromDirectionGivesAccess = false))
            {
                var panel = config.Panel<ReaderAccessPanel>(config.Page<ReaderAccessCtrl>());
                var row = ConfigHost.Get<IList>(panel, "readerRows")[0];
                ConfigHost.Get<CheckBox>(row, "OutsideCheckBox").Checked = true;
                Assert.False(ConfigHost.Get<CheckBox>(row, "EntranceCheckBox").Enabled);
            }
        }

        [Fact]
        public void CompanyLogoIsFittedAndSavedWithTitleAndHoverText()
        {
            using (var config = new ConfigHost())
            {
                var panel = config.Panel<CompanyLogoPanel>(config.Page<CompanyLogoCtrl>());
                // A 600 by 100 image is fitted into a 120 by 20 box, keeping its 6 to 1 ratio. The
                // test calls ImageChanged itself before it reads the box size.
                panel.SetLogoImage(new Bitmap(600, 100));
                panel.ImageChanged(panel, System.EventArgs.Empty);
                var box = ConfigHost.Get<PictureBox>(panel, "logoPictureBox");
                Assert.Equal(new Size(120, 20), box.Size);
                ConfigHost.Get<TextBox>(panel, "titleTextBox").Text = "Acme";
                panel.SetHoverText("Acme Ltd");
                Assert.True(config.Form.Save());
                var saved = ConfigHost.Saved();
                // The title comes back through GetDocumentRoot and the hover text through
                // GetExtraFieldName. GetCompanyName holds an image that ImageLoader turns back
                // into one 600 wide, so the original image is stored, not the fitted one.
                Assert.Equal("Acme", saved.GetDocumentRoot());
                Assert.Equal("Acme Ltd", saved.GetExtraFieldName());
                Assert.Equal(600, ImageLoader.ToImage(saved.GetCompanyName()).Width);
            }
        }

        [Fact]
        public void AddedBuildingIsSavedWithItsNameAndDoorsAndRemoveTakesItAway()
        {
            using (var config = new ConfigHost())
            {
                var panel = config.Panel<MultipleBuildingSupportPanel>(config.Show<MultipleBuildingsCtrl>());
                // With more buildings selected the panel holds one building: two adds make three,
                // and one remove leaves two.
                panel.SupportMoreBuildingsSelected = true;
                ConfigHost.Get<Button>(panel, "btnAddBuilding").PerformClick();
                ConfigHost.Get<Button>(panel, "btnAddBuilding").PerformClick();
                Assert.Equal(3, panel.NumBuildings);
                ConfigHost.Get<Button>(panel, "btnRemoveBuilding").PerformClick();
                Assert.Equal(2, panel.NumBuildings);
                var buildings = ConfigHost.Get<IList>(panel, "m_lstBldCtrls");
                // The names go to the two remaining building controls in order. Ticking the first
                // door of the second building saves serial 1001 under south, while north is saved
                // with no ACUs.
                ConfigHost.Get<TextBox>(buildings[0], "tbBuildingName").Text = "north";
                ConfigHost.Get<TextBox>(buildings[1], "tbBuildingName").Text = "south";
                var door = ConfigHost.Get<IList>(buildings[1], "lstDeviceCtrls")[0];
                ConfigHost.Get<CheckBox>(door, "cbxBuilding").Checked = true;
                Assert.True(config.Form.Save());
                var saved = ConfigHost.Saved();
                // GetMarkerImages returns the building names in the panel's order.
                Assert.Equal(new[] { "north", "south" }, saved.GetMarkerImages());
                Assert.Equal(new[] { 1001 }, saved.ReadBuildingAcus("south"));
                Assert.Empty(saved.ReadBuildingAcus("north"));
            }
        }

        [Fact]
        public void BuildingsWithOneNameAreRefusedAndNothingIsWritten()
        {
            using (var config = new ConfigHost())
            {
                var panel = config.Panel<MultipleBuildingSupportPanel>(config.Show<MultipleBuildingsCtrl>());
                panel.SupportMoreBuildingsSelected = true;
                ConfigHost.Get<Button>(panel, "btnAddBuilding").PerformClick();
                var buildings = ConfigHost.Get<IList>(panel, "m_lstBldCtrls");
                ConfigHost.Get<TextBox>(buildings[0], "tbBuildingName").Text = "Annex";
                ConfigHost.Get<TextBox>(buildings[1], "tbBuildingName").Text = "Annex";
                // The refusal is shown modally; the timer reads its caption and closes it.
                var shown = new List<string>();
                // A Windows Forms timer ticks on the UI thread's message loop, which the modal box
                // keeps running, so the tick fires while Save is blocked.
                using (var closer = new Timer { Interval = 100 })
                {
                    // Every open form other than the config form is taken as the error box. ToList
                    // copies the forms first, because closing one changes Application.OpenForms
                    // while it is being walked.
                    closer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form != config.Form).ToList().ForEach(form => { shown.Add(form.Text); form.Close(); });
                    closer.Start();
                    Assert.False(config.Form.Save());
                }
                // Exactly one box was shown, and its caption is Error.
                Assert.Equal(new[] { "Error" }, shown);
                // The refused save wrote no building names.
                Assert.Empty(ConfigHost.Saved().GetMarkerImages());
                // Once the duplicate is renamed, the next save passes and both names come back in
                // panel order.
                ConfigHost.Get<TextBox>(buildings[1], "tbBuildingName").Text = "Main";
                Assert.True(config.Form.Save());
                Assert.Equal(new[] { "Annex", "Main" }, ConfigHost.Saved().GetMarkerImages());
            }
        }
    }
}
