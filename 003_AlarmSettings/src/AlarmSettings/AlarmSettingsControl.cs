/*
 * Provides a WinForms user control that edits alarm settings per building. For each name in Names
 * it builds a panel with two tabs: an alarm-switching tab offering not used, IO board or ACU, and
 * a clearing-on-alarm tab offering not used or IO board. Callers set Names, AcuEntries, AllDoors,
 * the three settings dictionaries, CanEdit and HasFullControl, then call ReloadWithTiming. That
 * call builds the panels, fills their combo boxes and applies the stored settings, in that order.
 * Each generated control is recorded in a DevicePanelControls bundle keyed by building in
 * rAlarmSwitchingPro, which the handlers and the three settings getters search to read current
 * choices back. Edits raise SettingsChanged, and a validate button raises ValidateRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Net2Base.DAO;
using Net2WebAttendance.DAOs;
using Net2WebAttendanceMgr.DAOs;
using Resources;

namespace AlarmSettings
{
    /// <summary>
    /// Reads its output from the live per-building controls, not from the dictionaries passed in.
    /// AlarmAcuSettings, ClearingIoSettings and AlarmIoSettings therefore return empty dictionaries
    /// until ReloadWithTiming has built at least one building panel, and also whenever the enable
    /// checkbox is unchecked.
    /// </summary>
    public class AlarmSettingsControl : UserControl
    {
        /// <summary>
        /// Signature of ValidateRequested. The parameters carry the thread's current culture, the
        /// serial of the ACU chosen in one building's ACU combo (0 when none is chosen) and the
        /// serials of every other entry in that same combo.
        /// </summary>
        public delegate void AlarmValidationHandler(object sender, AlarmACUValidationParams ValidationParameters);

        /// <summary>
        /// Logger used only by ReloadWithTiming to record how long building the panels took; its
        /// name comes from a resource string.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(ResourceStrings.Text183());
        private ToolTip toolTip;
        /// <summary>
        /// Read while panels are built (ACU radio and ACU panel enabled state, ACU combo contents)
        /// and again by GetAlarmActions and LoadSettings, so it must be set before
        /// ReloadWithTiming. Changing it later affects only the getter and the next reload.
        /// </summary>
        private bool _CanEdit;
        /// <summary>
        /// Disables the card-only checkbox when panels are built, and forces
        /// SwitchTheAlarmOffByCardOnly to false both when loading settings and when reading them
        /// back.
        /// </summary>
        private bool _HasFullControl;
        /// <summary>
        /// Building names, one panel each, in list order. A duplicate name makes BuildUI throw when
        /// it adds that name to rAlarmSwitchingPro.
        /// </summary>
        private List<string> _Names;
        /// <summary>
        /// Each entry becomes one ComboItem in all three IO board combos of every building. An
        /// empty list disables the IO board and ACU mode radios and skips loading every stored
        /// setting.
        /// </summary>
        private List<A.u> _AllACUs;
        /// <summary>
        /// Devices per building name. Only the non-Nano devices of the matching building are
        /// offered in that building's ACU combo, and only when CanEdit is true.
        /// </summary>
        private Dictionary<string, List<DeviceRecord>> _AllDoors;
        /// <summary>
        /// Settings handed in by the caller and applied only by LoadSettings, keyed by building
        /// name. They are not updated when the user edits, which is why the getters build fresh
        /// dictionaries from the controls instead.
        /// </summary>
        private Dictionary<string, AlarmACU> _AlarmActions;
        private Dictionary<string, Ce> _ClearAlarmActions;
        private Dictionary<string, Ce> _ClearingOnArmActions;
        /// <summary>
        /// Per-building control bundles keyed by building name, rebuilt by BuildUI. Every lookup
        /// from a sender back to its building (GetProp, GetComboBoxByButton) is a linear scan of
        /// this dictionary comparing control references.
        /// </summary>
        private Dictionary<string, DevicePanelControls> rAlarmSwitchingPro;
        private IContainer components;
        private Label lblName;
        private CheckBox cbUseAlarmResetting;
        private Panel panelUseAlarmResetting;
        private Panel panelInside;
        private Panel panelCenter;
        private Label lblBuilding;
        private Label label1;
        private TabControl tcSetupGroups;
        private TabPage tpAlarmSwitching;
        private Panel panelAlarmSwitchingCenter;
        private Label l1;
        private TabControl tcAlarmSWSetup;
        private TabPage tpIOBoard;
        private Panel panelAlarmIOBoard;
        private CheckBox cbIOBoardInverted;
        private Label lblIOBoardInverted;
        private Panel panelIOBoardRelays;
        private RadioButton rbIOBoardRelay4;
        private RadioButton rbIOBoardRelay3;
        private RadioButton rbIOBoardRelay2;
        private RadioButton rbIOBoardRelay1;
        private Label l2106;
        private ComboBox cmbAlarmDevice;
        private Label l2107;
        private TabPage tpACU;
        private Panel panelAlarmACU;
        private Button btnACUConnect;
        private Label lblAlarmTimeOutSec;
        private NumericUpDown nudAlarmTimeOut;
        private Label lblAlarmTimeOut;
        private Label lblAlarmOnDelaySec;
        private NumericUpDown nudAlarmOnDelay;
        private Label lblAlarmOnDelay;
        private Label l8;
        private ComboBox cmbAlarmACU;
        private Label l11;
        private RadioButton rbAlarmSwitchingACU;
        private RadioButton rbAlarmSwitchingIOBoard;
        private RadioButton rbAlarmSwitchingNone;
        private TabPage tpClearingOnAlarm;
        private Panel panelAlarmClearingCenter;
        private Label l2;
        private TabControl tcClrAlarmSetp;
        private RadioButton rbClearingAlarmIOBoard;
        private RadioButton rbClearingAlarmNone;
        private Label l4;
        private TabPage tpClrIOBoard;
        private Panel panelAlarmSwitchingClrIOB;
        private CheckBox cbClearingInverted;
        private Label l22;
        private Panel panelSetClr;
        private RadioButton rbAlarmClearingIOB4;
        private RadioButton rbAlarmClearingIOB3;
        private RadioButton rbAlarmClearingIOB2;
        private RadioButton rbAlarmClearingIOB1;
        private Label l262;
        private ComboBox cmbAlarmClearingDevice;
        private CheckBox cbSetAlarmDisArmed;
        private CheckBox cbSetAlarmArmed;

        /// <summary>
        /// Raised on nearly every edit: combo selection changes, relay and mode radio changes,
        /// clearing mode changes and the enable checkbox. One user click can raise it more than
        /// once. It is also raised while PopulateControls and LoadSettings set selections
        /// programmatically.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Raised only from btnACU_Click, for the building whose validate button was pressed.
        /// </summary>
        public event AlarmValidationHandler ValidateRequested;

        public bool CanEdit
        {
            get { return _CanEdit; }
            set { _CanEdit = value; }
        }

        public bool HasFullControl
        {
            get { return _HasFullControl; }
            set { _HasFullControl = value; }
        }

        /// <summary>
        /// True when the enable checkbox is unchecked. Setting it goes through SetAlarmDisabled,
        /// and a real change of the checkbox also runs cbUseAlarmResetting_CheckedChanged, which
        /// raises SettingsChanged.
        /// </summary>
        public bool AlarmDisabled
        {
            get { return !cbUseAlarmResetting.Checked; }
            set { SetAlarmDisabled(value); }
        }

        /// <summary>
        /// Names, AcuEntries and AllDoors are write-only inputs and must be set before
        /// ReloadWithTiming. BuildUI and PopulateControls dereference them without null checks;
        /// AllDoors is read only when CanEdit is true.
        /// </summary>
        public List<string> Names
        {
            set { _Names = value; }
        }

        public List<A.u> AcuEntries
        {
            set { _AllACUs = value; }
        }

        public Dictionary<string, List<DeviceRecord>> AllDoors
        {
            set { _AllDoors = value; }
        }

        /// <summary>
        /// Getter and setter are asymmetric. The setter stores input for LoadSettings, while the
        /// getter builds a new dictionary from the current ACU-mode controls through
        /// GetAlarmActions.
        /// </summary>
        public Dictionary<string, AlarmACU> AlarmAcuSettings
        {
            get { return GetAlarmActions(); }
            set { _AlarmActions = value; }
        }

        /// <summary>
        /// Pairs with the clearing-on-alarm tab. The setter feeds clearingControls during
        /// LoadSettings, and the getter reads only buildings whose clearing IO radio is checked.
        /// </summary>
        public Dictionary<string, Ce> ClearingIoSettings
        {
            get { return GetAlarmClearingActions(); }
            set { _ClearAlarmActions = value; }
        }

        /// <summary>
        /// Pairs with the alarm-switching IO board mode. The setter feeds alarmIoControls during
        /// LoadSettings, and the getter, via GetClearingOnAlarmActions, reads only buildings whose
        /// ioBoardRadio is checked.
        /// </summary>
        public Dictionary<string, Ce> AlarmIoSettings
        {
            get { return GetClearingOnAlarmActions(); }
            set { _ClearingOnArmActions = value; }
        }

        /// <summary>
        /// Rebuilds everything in a fixed order. BuildUI creates fresh panels with empty combos,
        /// PopulateControls fills the combos, and LoadSettings selects stored values in them;
        /// reversing the last two would leave nothing to select. Only BuildUI is timed, and the
        /// logged value is the tick difference in 100-nanosecond units.
        /// </summary>
        public void ReloadWithTiming()
        {
            long start_ = DateTime.Now.Ticks;
            BuildUI();
            long end_ = DateTime.Now.Ticks;
            log.DebugFormat(ResourceStrings.Text93(), end_ - start_);
            PopulateControls();
            LoadSettings();
        }

        /// <summary>
        /// Sets the panel state directly as well, so panelInside matches the requested value even
        /// when the checkbox already had it and no CheckedChanged event fires.
        /// </summary>
        public void SetAlarmDisabled(bool value)
        {
            cbUseAlarmResetting.Checked = !value;
            panelInside.Enabled = !value;
        }

        /// <summary>
        /// The tooltip is kept for per-building controls created later in CreateAlarmACUPanel, so a
        /// null tooltip would make building the ACU panels fail.
        /// </summary>
        public AlarmSettingsControl(ToolTip tooltip_)
        {
            rAlarmSwitchingPro = new Dictionary<string, DevicePanelControls>();
            toolTip = tooltip_;
            InitializeComponent();
            SetLanguageStrings(tooltip_);
            // Uses reflection to set a non-public instance property of Panel on panelInside to
            // true; the property's name comes from a resource string. InvokeMember throws if no
            // such property exists.
            typeof(Panel).InvokeMember(ResourceStrings.Text94(), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, panelInside, new object[] { true });
            // Detaches the layout that InitializeComponent placed in panelInside (panelCenter and
            // everything in it). BuildUI then starts from an empty panel and adds one generated
            // panel per building.
            panelInside.Controls.Clear();
        }

        /// <summary>
        /// Builds one AlarmACU per building whose ACU mode radio is checked and whose ACU combo has
        /// a selection. Returns an empty dictionary when CanEdit is false or the enable checkbox is
        /// unchecked.
        /// </summary>
        private Dictionary<string, AlarmACU> GetAlarmActions()
        {
            Dictionary<string, AlarmACU> AlarmActions = new Dictionary<string, AlarmACU>();
            if (CanEdit && cbUseAlarmResetting.Checked)
            {
                foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
                {
                    if (GroupKVP.Value.alarmAcuRadio.Checked &&
                        GroupKVP.Value.alarmAcuControls.acuCombo.SelectedIndex >= 0)
                    {
                        AlarmACU AlarmAction = new AlarmACU(GroupKVP.Key);
                        // The toggle IO board is optional. Without a selected ComboItem, the MAC
                        // is set to a fixed resource string and the relay number to 0.
                        ComboItem DevItem = GroupKVP.Value.alarmAcuControls.toggleIoCombo.SelectedItem as ComboItem;
                        if (DevItem != null)
                        {
                            AlarmAction.ToggleIOMACAddress = DevItem.MacAddress;
                            // The relay number comes from the first checked toggle radio, 1 to 4,
                            // or is -1 when none is checked.
                            AlarmAction.ToggleIONumber = GetRelayNum(GroupKVP.Value.alarmAcuControls.toggleIoRadios);
                        }
                        else
                        {
                            AlarmAction.ToggleIOMACAddress = ResourceStrings.Text7();
                            AlarmAction.ToggleIONumber = 0;
                        }
                        // The NumericUpDown ranges set in CreateAlarmACUPanel keep these within 0
                        // to 300 and 10 to 300 seconds; the cast drops any fractional part of the
                        // decimal.
                        AlarmAction.AlarmOnDelay = (int)GroupKVP.Value.alarmAcuControls.alarmOnDelayInput.Value;
                        AlarmAction.AlarmTimeOut = (int)GroupKVP.Value.alarmAcuControls.alarmTimeoutInput.Value;
                        // The cast holds because PopulateControls fills acuCombo only with
                        // DeviceRecord objects.
                        AlarmAction.ACUSerial = ((DeviceRecord)GroupKVP.Value.alarmAcuControls.acuCombo.SelectedItem).SerialNumber;
                        AlarmAction.AddAlarmArmedEvent = GroupKVP.Value.alarmAcuControls.armedEventCheck.Checked;
                        AlarmAction.AddAlarmDisarmedEvent = GroupKVP.Value.alarmAcuControls.disarmedEventCheck.Checked;
                        AlarmAction.ProhibitSwitchingOffTheAlarm = GroupKVP.Value.alarmAcuControls.prohibitOffCheck.Checked;
                        // With full control, the card-only flag is always reported as false,
                        // whatever the checkbox shows.
                        AlarmAction.SwitchTheAlarmOffByCardOnly = HasFullControl ? false : GroupKVP.Value.alarmAcuControls.cardOnlyCheck.Checked;
                        AlarmActions.Add(GroupKVP.Key, AlarmAction);
                    }
                }
            }
            return AlarmActions;
        }

        /// <summary>
        /// Builds one Ce per building whose clearing IO radio is checked and whose clearing combo
        /// has a ComboItem selected. Unlike GetAlarmActions, it does not depend on CanEdit.
        /// </summary>
        private Dictionary<string, Ce> GetAlarmClearingActions()
        {
            Dictionary<string, Ce> ClearingAlarmActions = new Dictionary<string, Ce>();
            if (cbUseAlarmResetting.Checked)
            {
                foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
                {
                    if (!GroupKVP.Value.clearingIoRadio.Checked)
                    {
                        continue;
                    }
                    ComboItem DevItem = GroupKVP.Value.clearingControls.comboBox.SelectedItem as ComboItem;
                    if (DevItem != null)
                    {
                        // Num is -1 when no relay radio is checked; it is passed to the Ce
                        // constructor unchanged.
                        int Num = GetRelayNum(GroupKVP.Value.clearingControls.radioButtons);
                        Ce ClearAlarmAct = new Ce(GroupKVP.Key, DevItem.MacAddress, Num);
                        // The invert checkbox value goes through B(bool) here, while
                        // GetClearingOnAlarmActions passes its own invert checkbox through
                        // a(bool).
                        ClearAlarmAct.B(GroupKVP.Value.clearingControls.invertCheck.Checked);
                        ClearingAlarmActions.Add(GroupKVP.Key, ClearAlarmAct);
                    }
                }
            }
            return ClearingAlarmActions;
        }

        /// <summary>
        /// Returns the 1-based position of the first checked radio, which relies on the arrays
        /// holding relay 1 to relay 4 at indexes 0 to 3. For example, with only the third radio
        /// checked the loop returns at intX = 3; with none checked it returns -1.
        /// </summary>
        private int GetRelayNum(RadioButton[] rbArray)
        {
            int intX = 1;
            foreach (RadioButton rb in rbArray)
            {
                if (rb.Checked)
                    return intX;
                intX++;
            }
            return -1;
        }

        /// <summary>
        /// Reads the alarm-switching IO board mode. Builds one Ce per building whose ioBoardRadio
        /// is checked and whose IO combo has a ComboItem selected, keyed by building. Returns an
        /// empty dictionary when the enable checkbox is unchecked.
        /// </summary>
        private Dictionary<string, Ce> GetClearingOnAlarmActions()
        {
            Dictionary<string, Ce> ClearingOnAlarmActions = new Dictionary<string, Ce>();
            if (cbUseAlarmResetting.Checked)
            {
                foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
                {
                    if (!GroupKVP.Value.ioBoardRadio.Checked)
                    {
                        continue;
                    }
                    ComboItem DevItem = GroupKVP.Value.alarmIoControls.comboBox.SelectedItem as ComboItem;
                    if (DevItem != null)
                    {
                        int Num = GetRelayNum(GroupKVP.Value.alarmIoControls.radioButtons);
                        Ce CAction = new Ce(GroupKVP.Key, DevItem.MacAddress, Num);
                        CAction.a(GroupKVP.Value.alarmIoControls.invertCheck.Checked);
                        ClearingOnAlarmActions.Add(GroupKVP.Key, CAction);
                    }
                }
            }
            return ClearingOnAlarmActions;
        }

        /// <summary>
        /// When UseAllSlaveACUs is set, checks every slave checkbox. Otherwise it checks only the
        /// boxes whose DeviceRecord tag has a serial listed in AllSlaveACUs, ignoring serials with
        /// no box. It only ever checks boxes and never unchecks them.
        /// </summary>
        private void ReadSlaveAcuSetup(AlarmACU Universal, SlaveAcuListControls Alarm)
        {
            if (Universal.UseAllSlaveACUs)
            {
                foreach (CheckBox CBSCR in Alarm.slaveCheckBoxes)
                {
                    CBSCR.Checked = true;
                }
            }
            else
            {
                foreach (int serialNo in Universal.AllSlaveACUs)
                {
                    // Each checkbox's Tag must be a DeviceRecord, or the cast throws.
                    CheckBox tmpCheckBox = Alarm.slaveCheckBoxes.FirstOrDefault(x => ((DeviceRecord)x.Tag).SerialNumber == serialNo);
                    if (tmpCheckBox != null)
                        tmpCheckBox.Checked = true;
                }
            }
        }

        /// <summary>
        /// Applies the caller's three dictionaries to the freshly populated controls. Each block
        /// runs only when the building has an entry and at least one ACU entry exists; the ACU
        /// block also needs CanEdit and a serial above 0. Checking a mode radio at the end of each
        /// block fires its handlers, which swap in the matching tab page and raise SettingsChanged.
        /// </summary>
        private void LoadSettings()
        {
            foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
            {
                string Building = GroupKVP.Key;
                DevicePanelControls AlarmSwitchingProp = GroupKVP.Value;

                // CanEdit is tested first, so _AlarmActions is read only when editing is allowed.
                if (CanEdit && _AlarmActions.ContainsKey(Building) &&
                    _AlarmActions[Building].ACUSerial > 0 && _AllACUs.Count > 0)
                {
                    // Selections are matched by value. When the stored ACU serial or MAC is not in
                    // the combo, the first item chosen by PopulateControls stays selected.
                    SelectAlarmAcu(AlarmSwitchingProp.alarmAcuControls.acuCombo, _AlarmActions[Building]);
                    SelectIoBoard(AlarmSwitchingProp.alarmAcuControls.toggleIoCombo, _AlarmActions[Building]);
                    SetRelayButton(AlarmSwitchingProp.alarmAcuControls.toggleIoRadios, _AlarmActions[Building]);
                    // NumericUpDown throws ArgumentOutOfRangeException for values outside its
                    // range. A stored on-delay above 300, or a timeout below 10 or above 300,
                    // therefore stops loading here.
                    AlarmSwitchingProp.alarmAcuControls.alarmOnDelayInput.Value = _AlarmActions[Building].AlarmOnDelay;
                    AlarmSwitchingProp.alarmAcuControls.alarmTimeoutInput.Value = _AlarmActions[Building].AlarmTimeOut;
                    AlarmSwitchingProp.alarmAcuControls.armedEventCheck.Checked = _AlarmActions[Building].AddAlarmArmedEvent;
                    AlarmSwitchingProp.alarmAcuControls.disarmedEventCheck.Checked = _AlarmActions[Building].AddAlarmDisarmedEvent;
                    // Checking prohibit runs cbProhibitSwitchingOffTheAlarm_CheckedChanged, which
                    // clears and disables the card-only box before the next line writes the stored
                    // card-only value.
                    AlarmSwitchingProp.alarmAcuControls.prohibitOffCheck.Checked = _AlarmActions[Building].ProhibitSwitchingOffTheAlarm;
                    AlarmSwitchingProp.alarmAcuControls.cardOnlyCheck.Checked = HasFullControl ? false : _AlarmActions[Building].SwitchTheAlarmOffByCardOnly;
                    AlarmSwitchingProp.alarmAcuRadio.Checked = true;
                    ReadSlaveAcuSetup(_AlarmActions[Building], AlarmSwitchingProp.slaveAcuControls);
                }

                // Same pattern for the alarm-switching IO board. The three mode radios share one
                // parent panel, so checking ioBoardRadio here unchecks alarmAcuRadio; a building
                // with entries in both dictionaries ends up in IO board mode.
                if (_ClearingOnArmActions.ContainsKey(Building) && _ClearingOnArmActions[Building].B()
                    && _AllACUs.Count > 0)
                {
                    SelectIoBoard(AlarmSwitchingProp.alarmIoControls.comboBox, _ClearingOnArmActions[Building]);
                    SetRelayButton(AlarmSwitchingProp.alarmIoControls.radioButtons, _ClearingOnArmActions[Building]);
                    AlarmSwitchingProp.alarmIoControls.invertCheck.Checked = _ClearingOnArmActions[Building].C();
                    AlarmSwitchingProp.ioBoardRadio.Checked = true;
                }

                // The clearing-on-alarm tab has its own radio pair, so this block never changes
                // the alarm-switching mode chosen above.
                if (_ClearAlarmActions.ContainsKey(Building) && _ClearAlarmActions[Building].B()
                    && _AllACUs.Count > 0)
                {
                    SelectIoBoard(AlarmSwitchingProp.clearingControls.comboBox, _ClearAlarmActions[Building]);
                    SetRelayButton(AlarmSwitchingProp.clearingControls.radioButtons, _ClearAlarmActions[Building]);
                    AlarmSwitchingProp.clearingControls.invertCheck.Checked = _ClearAlarmActions[Building].c();
                    AlarmSwitchingProp.clearingIoRadio.Checked = true;
                }
            }
        }

        /// <summary>
        /// Linear search for the item whose MacAddress equals the MAC returned by A(), using
        /// ordinal, case-sensitive string equality. Without a match, the current selection is left
        /// as it is.
        /// </summary>
        private void SelectIoBoard(ComboBox cmbGroup, Ce header)
        {
            int index = 0;
            bool bol = false;
            foreach (object item in cmbGroup.Items)
            {
                ComboItem CbxItem = item as ComboItem;
                if (CbxItem != null && CbxItem.MacAddress.Equals(header.A()))
                {
                    bol = true;
                    break;
                }
                index++;
            }
            if (bol)
            {
                cmbGroup.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Same search as the Ce overload, matched against ToggleIOMACAddress.
        /// </summary>
        private void SelectIoBoard(ComboBox cmbGroup, AlarmACU header)
        {
            int index = 0;
            bool bol = false;
            foreach (object item in cmbGroup.Items)
            {
                ComboItem CbxItem = item as ComboItem;
                if (CbxItem != null && CbxItem.MacAddress.Equals(header.ToggleIOMACAddress))
                {
                    bol = true;
                    break;
                }
                index++;
            }
            if (bol)
            {
                cmbGroup.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Only relay numbers 1 to 4 select a radio; for example, 3 checks rbGroup[2], the relay 3
        /// button. A value of 0, -1 or above 4 leaves the current relay selection unchanged.
        /// </summary>
        private void SetRelayButton(RadioButton[] rbGroup, Ce header)
        {
            int rely = header.a();
            if (rely > 0 && rely <= 4)
            {
                rbGroup[rely - 1].Checked = true;
            }
        }

        /// <summary>
        /// Same mapping for the ACU toggle relay. ToggleIONumber 0, which GetAlarmActions writes
        /// when no toggle board is chosen, selects nothing.
        /// </summary>
        private void SetRelayButton(RadioButton[] rbGroup, AlarmACU header)
        {
            int rely = header.ToggleIONumber;
            if (rely > 0 && rely <= 4)
            {
                rbGroup[rely - 1].Checked = true;
            }
        }

        /// <summary>
        /// Finds the DeviceRecord whose SerialNumber equals the stored ACUSerial and selects it;
        /// items that are not DeviceRecords are skipped.
        /// </summary>
        private void SelectAlarmAcu(ComboBox cmbGroup, AlarmACU header)
        {
            int index = 0;
            bool bol = false;
            foreach (object item in cmbGroup.Items)
            {
                DeviceRecord itemDeviceRecord = item as DeviceRecord;
                if (itemDeviceRecord != null && itemDeviceRecord.SerialNumber == header.ACUSerial)
                {
                    bol = true;
                    break;
                }
                index++;
            }
            if (bol)
            {
                cmbGroup.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Refills the four combo boxes of each building from the inputs. The three IO board combos
        /// get one ComboItem per ACU entry, and the ACU combo gets the building's non-Nano devices.
        /// Each non-empty combo then selects its first item, which raises SelectedIndexChanged and
        /// therefore SettingsChanged.
        /// </summary>
        private void PopulateControls()
        {
            foreach (KeyValuePair<string, DevicePanelControls> keyValuePair in rAlarmSwitchingPro)
            {
                keyValuePair.Value.clearingControls.comboBox.Items.Clear();
                keyValuePair.Value.alarmIoControls.comboBox.Items.Clear();
                keyValuePair.Value.alarmAcuControls.acuCombo.Items.Clear();
                keyValuePair.Value.alarmAcuControls.toggleIoCombo.Items.Clear();

                if (_AllACUs.Count > 0)
                {
                    foreach (A.u acu in _AllACUs)
                    {
                        // Each ComboItem shows B() and keeps a() as the MAC used for matching and
                        // saving. A separate instance is created for each combo.
                        keyValuePair.Value.clearingControls.comboBox.Items.Add(new ComboItem(acu.B(), acu.a()));
                        keyValuePair.Value.alarmIoControls.comboBox.Items.Add(new ComboItem(acu.B(), acu.a()));
                        keyValuePair.Value.alarmAcuControls.toggleIoCombo.Items.Add(new ComboItem(acu.B(), acu.a()));
                    }
                }
                else
                {
                    // Without ACU entries, the IO board and ACU mode radios are disabled; the
                    // not-used radios stay enabled and checked.
                    keyValuePair.Value.ioBoardRadio.Enabled = false;
                    keyValuePair.Value.clearingIoRadio.Enabled = false;
                    keyValuePair.Value.alarmAcuRadio.Enabled = false;
                }

                // The ACU combo stays empty when CanEdit is false or the building has no entry in
                // _AllDoors, and GetAlarmActions then finds no selection for that building.
                if (CanEdit && _AllDoors.ContainsKey(keyValuePair.Key))
                {
                    foreach (DeviceRecord dr in _AllDoors[keyValuePair.Key])
                    {
                        if (!dr.IsNet2NanoDevice)
                        {
                            keyValuePair.Value.alarmAcuControls.acuCombo.Items.Add(dr);
                        }
                    }
                }

                // Selecting the first item means a board is already chosen as soon as the user
                // switches to an IO board mode.
                if (keyValuePair.Value.clearingControls.comboBox.Items.Count > 0)
                {
                    keyValuePair.Value.clearingControls.comboBox.SelectedIndex = 0;
                }

                if (keyValuePair.Value.alarmIoControls.comboBox.Items.Count > 0)
                {
                    keyValuePair.Value.alarmIoControls.comboBox.SelectedIndex = 0;
                }

                if (keyValuePair.Value.alarmAcuControls.acuCombo.Items.Count > 0)
                {
                    keyValuePair.Value.alarmAcuControls.acuCombo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Replaces all building panels. Panels are stacked vertically from y = 2 with a 2-pixel
        /// gap and alternate between WhiteSmoke and White, starting with WhiteSmoke; panelInside
        /// grows to fit. With three buildings of height 435, the final top is 2 + 3 × 437 = 1313.
        /// </summary>
        private void BuildUI()
        {
            // The old building panels are disposed, not only removed.
            while (panelInside.Controls.Count > 0)
            {
                // Disposing a child also removes it from panelInside.Controls, so index 0 always
                // points at the next remaining panel and the loop ends.
                panelInside.Controls[0].Dispose();
            }
            panelInside.Controls.Clear();
            // The dictionary is cleared together with the panels, so no references to disposed
            // controls remain for GetProp or the getters.
            rAlarmSwitchingPro.Clear();
            panelInside.Height = 0;
            bool isColored = true;
            int top = 2;
            foreach (string Building in _Names)
            {
                DevicePanelControls AlarmSwitchingProp = new DevicePanelControls();
                AlarmSwitchingProp.buildingName = Building;
                AlarmSwitchingProp.clearingControls = new ClearingIoControls();
                AlarmSwitchingProp.alarmAcuControls = new AlarmAcuPanelControls();
                AlarmSwitchingProp.alarmIoControls = new OutputIoControls();
                AlarmSwitchingProp.slaveAcuControls = new SlaveAcuListControls();
                rAlarmSwitchingPro.Add(Building, AlarmSwitchingProp);
                // The last argument is true only when there is exactly one building, which changes
                // the text of both header labels.
                Panel AlarmSwitchingPage = BuildTabPageAlarmIOBoard_Panel_AlarmSetA(panelInside.Width, AlarmSwitchingProp, isColored, _Names.Count == 1);
                AlarmSwitchingPage.Location = new Point(2, top);
                panelInside.Controls.Add(AlarmSwitchingPage);
                isColored = !isColored;
                top += AlarmSwitchingPage.Height + 2;
            }
            panelInside.Height = top;
        }

        /// <summary>
        /// Builds one building's outer panel, 4 pixels narrower than panel_width and 435 high. It
        /// holds the caption label, the building name label and the two-tab control.
        /// </summary>
        private Panel BuildTabPageAlarmIOBoard_Panel_AlarmSetA(int panel_width, DevicePanelControls Prop, bool IsColored, bool SingleBuilding)
        {
            int intPanelSetAWidth = panel_width - 4;
            Panel panelSetA = new Panel()
            {
                BackColor = IsColored ? Color.WhiteSmoke : Color.White,
                Size = new Size(intPanelSetAWidth, 435),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            TabControl tcNew = PutControlsIntoPanelSetA(intPanelSetAWidth, Prop, IsColored);

            Label l2106 = new Label();
            l2106.AutoSize = false;
            l2106.Location = new Point(11, 6);
            l2106.Size = new Size(80, 23);
            // With a single building, both labels get the same fixed resource string instead of
            // the building caption and the building name.
            l2106.Text = SingleBuilding ? ResourceStrings.Text7() : Net2WebAttendanceMgr.Resources.Lang.buildingName;

            Label l2106a = new Label();
            l2106a.AutoSize = false;
            l2106a.Font = new Font(ResourceStrings.Text8(), 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            l2106a.Location = new Point(139, 4);
            l2106a.Size = new Size(140, 23);
            l2106a.Text = SingleBuilding ? ResourceStrings.Text7() : Prop.buildingName;

            panelSetA.Controls.Add(l2106a);
            panelSetA.Controls.Add(l2106);
            panelSetA.Controls.Add(tcNew);
            return panelSetA;
        }

        /// <summary>
        /// Creates the outer tab control with the alarm-switching tab first and the
        /// clearing-on-alarm tab second, starting on the first tab.
        /// </summary>
        private TabControl PutControlsIntoPanelSetA(int intPanelSetAWidth, DevicePanelControls Prop, bool IsColored)
        {
            int intPanelWidth = intPanelSetAWidth - 4;
            TabControl tcAlarmSetup = new TabControl()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(2, 30),
                Size = new Size(intPanelWidth, 404)
            };

            TabPage tpAlarm = BuildTabPageAlarm(intPanelWidth, Prop, IsColored);
            TabPage tpClearing = BuildTabPageAlarmIOBoard(intPanelWidth, Prop, IsColored);

            tcAlarmSetup.Controls.Add(tpAlarm);
            tcAlarmSetup.Controls.Add(tpClearing);
            tcAlarmSetup.SelectedIndex = 0;
            return tcAlarmSetup;
        }

        private TabPage BuildTabPageAlarm(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 8;
            TabPage tabpanelAlarm = new TabPage()
            {
                Location = new Point(4, 28),
                Padding = new Padding(3),
                Size = new Size(controls_width, 372),
                Text = Net2WebAttendanceMgr.Resources.Lang.alarmSwitching
            };
            Panel bottompanel = BuildTabPageAlarm_Panel_AlarmDevice(controls_width, Prop, IsColored);
            tabpanelAlarm.Controls.Add(bottompanel);
            return tabpanelAlarm;
        }

        private TabPage BuildTabPageAlarmIOBoard(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 8;
            TabPage tabpanelClrAlarm = new TabPage()
            {
                Location = new Point(4, 28),
                Padding = new Padding(3),
                Size = new Size(controls_width, 312),
                Text = Net2WebAttendanceMgr.Resources.Lang.clearingOnAlarm
            };
            Panel bottomClrpanel = clwPanel(controls_width, Prop, IsColored);
            tabpanelClrAlarm.Controls.Add(bottomClrpanel);
            return tabpanelClrAlarm;
        }

        /// <summary>
        /// Widths shrink at each nesting level. With panelInside 502 wide: outer panel 498, tab
        /// control 494, tab page 486, this panel 484, mode tab control 478, ACU page 470, ACU panel
        /// 468. The right-hand controls on that ACU panel then sit at x = 468 − 109 = 359. All
        /// three mode radios are added to this panel, so they form one exclusive group.
        /// </summary>
        private Panel BuildTabPageAlarm_Panel_AlarmDevice(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 2;
            Panel panelSetAlarmACU = new Panel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            panelSetAlarmACU.BackColor = IsColored ? Color.WhiteSmoke : Color.White;
            panelSetAlarmACU.Location = new Point(1, 1);
            panelSetAlarmACU.Size = new Size(intWidth, 370);

            Label l2103 = new Label();
            l2103.AutoSize = false;
            l2103.Location = new Point(7, 3);
            l2103.Size = new Size(317, 19);
            l2103.Text = Net2WebAttendanceMgr.Resources.Lang.alarmSwitchingPurpose;

            RadioButton rbAlarmSwitchingACU = new RadioButton();
            rbAlarmSwitchingACU.AutoSize = false;
            rbAlarmSwitchingACU.Location = new Point(321, 22);
            rbAlarmSwitchingACU.Size = new Size(55, 23);
            rbAlarmSwitchingACU.Text = Net2WebAttendanceMgr.Resources.Lang.alarmACU;
            rbAlarmSwitchingACU.UseVisualStyleBackColor = true;
            // Only the ACU radio follows CanEdit; the IO board radio stays enabled regardless.
            rbAlarmSwitchingACU.Enabled = CanEdit;
            // Each mode radio gets two handlers. The mode handler acts only for the radio that
            // becomes checked, while rbSelection_CheckedChanged raises SettingsChanged for every
            // check change, including the radio being unchecked.
            rbAlarmSwitchingACU.CheckedChanged += new EventHandler(rbSelection_CheckedChanged_AlarmSwitching);
            Prop.alarmAcuRadio = rbAlarmSwitchingACU;
            rbAlarmSwitchingACU.CheckedChanged += rbSelection_CheckedChanged;

            RadioButton rbAlarmSwitchingIOBoard = new RadioButton();
            rbAlarmSwitchingIOBoard.AutoSize = false;
            rbAlarmSwitchingIOBoard.Location = new Point(165, 22);
            rbAlarmSwitchingIOBoard.Size = new Size(89, 23);
            rbAlarmSwitchingIOBoard.Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard;
            rbAlarmSwitchingIOBoard.UseVisualStyleBackColor = true;
            rbAlarmSwitchingIOBoard.CheckedChanged += new EventHandler(rbSelection_CheckedChanged_AlarmSwitching);
            Prop.ioBoardRadio = rbAlarmSwitchingIOBoard;
            rbAlarmSwitchingIOBoard.CheckedChanged += rbSelection_CheckedChanged;

            RadioButton rbAlarmSwitchingNone = new RadioButton();
            rbAlarmSwitchingNone.AutoSize = false;
            // Not used is the default mode. It is checked before any handler is attached, so
            // building the panel raises no events from these radios.
            rbAlarmSwitchingNone.Checked = true;
            rbAlarmSwitchingNone.Location = new Point(11, 22);
            rbAlarmSwitchingNone.Size = new Size(85, 23);
            rbAlarmSwitchingNone.TabStop = true;
            rbAlarmSwitchingNone.Text = Net2WebAttendanceMgr.Resources.Lang.IsNotUsed;
            rbAlarmSwitchingNone.UseVisualStyleBackColor = true;
            rbAlarmSwitchingNone.Checked = true;
            rbAlarmSwitchingNone.CheckedChanged += new EventHandler(rbSelection_CheckedChanged_AlarmSwitching);
            Prop.notUsedRadio = rbAlarmSwitchingNone;
            rbAlarmSwitchingNone.CheckedChanged += rbSelection_CheckedChanged;

            // The mode tab control starts hidden and empty; its two pages are kept in Prop and
            // added later by the mode handler.
            TabControl tcAlarmSWSetup = BuildTabPageAlarm_Panel_Alarm_TabControl(intWidth, Prop, IsColored);

            panelSetAlarmACU.Controls.Add(l2103);
            panelSetAlarmACU.Controls.Add(tcAlarmSWSetup);
            panelSetAlarmACU.Controls.Add(rbAlarmSwitchingACU);
            panelSetAlarmACU.Controls.Add(rbAlarmSwitchingIOBoard);
            panelSetAlarmACU.Controls.Add(rbAlarmSwitchingNone);
            return panelSetAlarmACU;
        }

        /// <summary>
        /// Ignores the radio being unchecked and acts only on the newly checked one, so each switch
        /// reconfigures the tabs once. The ACU and IO board modes remove the other page before
        /// adding their own, so at most one page is shown. Not used hides the tab control and
        /// removes both pages.
        /// </summary>
        private void rbSelection_CheckedChanged_AlarmSwitching(object sender, EventArgs e)
        {
            RadioButton SelectedButton = sender as RadioButton;
            if (SelectedButton != null && SelectedButton.Checked)
            {
                DevicePanelControls CurrentProp = GetProp(SelectedButton);
                if (CurrentProp != null)
                {
                    if (SelectedButton == CurrentProp.alarmAcuRadio)
                    {
                        // Visibility follows this settings control's Enabled value, so the tabs
                        // stay hidden while the whole control is disabled.
                        CurrentProp.alarmModeTabs.Visible = Enabled;
                        CurrentProp.alarmModeTabs.TabPages.Remove(CurrentProp.ioBoardTabPage);
                        CurrentProp.alarmModeTabs.TabPages.Add(CurrentProp.alarmAcuTabPage);
                        CurrentProp.alarmModeTabs.SelectedTab = CurrentProp.alarmAcuTabPage;
                    }
                    else if (SelectedButton == CurrentProp.ioBoardRadio)
                    {
                        CurrentProp.alarmModeTabs.Visible = Enabled;
                        CurrentProp.alarmModeTabs.TabPages.Remove(CurrentProp.alarmAcuTabPage);
                        CurrentProp.alarmModeTabs.TabPages.Add(CurrentProp.ioBoardTabPage);
                        CurrentProp.alarmModeTabs.SelectedTab = CurrentProp.ioBoardTabPage;
                    }
                    else if (SelectedButton == CurrentProp.notUsedRadio)
                    {
                        CurrentProp.alarmModeTabs.Visible = false;
                        CurrentProp.alarmModeTabs.TabPages.Remove(CurrentProp.ioBoardTabPage);
                        CurrentProp.alarmModeTabs.TabPages.Remove(CurrentProp.alarmAcuTabPage);
                    }
                }
                // Raised whenever a radio becomes checked, even when no building owns that radio.
                ValueChangedToEvent();
            }
        }

        /// <summary>
        /// The clearing tab has only the IO board option. Checking it shows the tab control and
        /// adds the stored page; checking not used hides the tab control and removes the page.
        /// </summary>
        private void rbSelection_CheckedChanged_ClearingAlarm(object sender, EventArgs e)
        {
            RadioButton SelectedButton = sender as RadioButton;
            if (SelectedButton != null && SelectedButton.Checked)
            {
                DevicePanelControls CurrentProp = GetProp(SelectedButton);
                if (CurrentProp != null)
                {
                    if (SelectedButton == CurrentProp.clearingIoRadio)
                    {
                        CurrentProp.clearingTabs.Visible = true;
                        CurrentProp.clearingTabs.TabPages.Add(CurrentProp.clearingIoTabPage);
                    }
                    else
                    {
                        CurrentProp.clearingTabs.Visible = false;
                        CurrentProp.clearingTabs.TabPages.Remove(CurrentProp.clearingIoTabPage);
                    }
                }
                ValueChangedToEvent();
            }
        }

        /// <summary>
        /// Returns the building bundle that owns the given radio among its five mode radios, or
        /// null. Relay radios are not matched.
        /// </summary>
        private DevicePanelControls GetProp(RadioButton SelectedButton)
        {
            foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
            {
                if (GroupKVP.Value.alarmAcuRadio == SelectedButton ||
                   GroupKVP.Value.ioBoardRadio == SelectedButton ||
                   GroupKVP.Value.notUsedRadio == SelectedButton ||
                   GroupKVP.Value.clearingIoRadio == SelectedButton ||
                   GroupKVP.Value.clearingNotUsedRadio == SelectedButton)
                {
                    return GroupKVP.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a validate button to its building's ACU combo by reference, or returns null if no
        /// bundle holds that button.
        /// </summary>
        private ComboBox GetComboBoxByButton(Button sender)
        {
            foreach (KeyValuePair<string, DevicePanelControls> GroupKVP in rAlarmSwitchingPro)
            {
                if (GroupKVP.Value.alarmAcuControls.validateButton == sender)
                {
                    return GroupKVP.Value.alarmAcuControls.acuCombo;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the hidden, empty mode tab control and both mode pages, storing all of them in
        /// Prop. The pages are created here once and afterwards only moved in and out of TabPages.
        /// </summary>
        private TabControl BuildTabPageAlarm_Panel_Alarm_TabControl(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 6;
            TabControl tcAlarmSWSetup = new TabControl();
            tcAlarmSWSetup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tcAlarmSWSetup.Location = new Point(3, 45);
            tcAlarmSWSetup.SelectedIndex = 0;
            tcAlarmSWSetup.Size = new Size(intWidth, 325);
            tcAlarmSWSetup.Visible = false;
            Prop.alarmModeTabs = tcAlarmSWSetup;
            Prop.ioBoardTabPage = CreateTabPageAlarmIOBoard(intWidth, Prop, IsColored);
            Prop.alarmAcuTabPage = CreateTabPageAlarmACU(intWidth, Prop, IsColored);
            return tcAlarmSWSetup;
        }

        /// <summary>
        /// Wraps the IO board content panel in a page 8 pixels narrower than panel_width. The page
        /// starts hidden and appears only once the mode handler adds it to alarmModeTabs.
        /// </summary>
        private TabPage CreateTabPageAlarmIOBoard(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 8;
            TabPage tpIOBoard = new TabPage()
            {
                Location = new Point(4, 28),
                Padding = new Padding(3),
                Size = new Size(controls_width, 233),
                Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard,
                Visible = false
            };
            Panel tabpanelIoBoard = CreateAlarmIOBoardPanel(controls_width, Prop, IsColored);
            tpIOBoard.Controls.Add(tabpanelIoBoard);
            return tpIOBoard;
        }

        private TabPage CreateTabPageAlarmACU(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 8;
            TabPage tpAlarmACU = new TabPage()
            {
                Location = new Point(4, 28),
                Padding = new Padding(3),
                Size = new Size(controls_width, 181),
                Text = Net2WebAttendanceMgr.Resources.Lang.alarmACU,
                Visible = false
            };
            Panel tabpanelAlarmACU = CreateAlarmACUPanel(controls_width, Prop, IsColored);
            tpAlarmACU.Controls.Add(tabpanelAlarmACU);
            return tpAlarmACU;
        }

        /// <summary>
        /// Builds the IO board mode content: board combo, relay radios and invert checkbox. All are
        /// recorded in Prop.alarmIoControls, so GetClearingOnAlarmActions and LoadSettings can
        /// reach them.
        /// </summary>
        private Panel CreateAlarmIOBoardPanel(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 2;
            Panel panelAlarmIoBoard = new Panel()
            {
                BackColor = IsColored ? Color.WhiteSmoke : Color.White,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(1, 1),
                Size = new Size(intWidth, 231)
            };

            CheckBox cbIoBoardInverted = new CheckBox();
            cbIoBoardInverted.AutoSize = false;
            cbIoBoardInverted.Location = new Point(159, 92);
            cbIoBoardInverted.Size = new Size(15, 14);
            cbIoBoardInverted.UseVisualStyleBackColor = true;
            Prop.alarmIoControls.invertCheck = cbIoBoardInverted;

            Label lblInverted = new Label();
            lblInverted.AutoSize = false;
            lblInverted.Location = new Point(10, 88);
            lblInverted.TextAlign = ContentAlignment.MiddleRight;
            lblInverted.Size = new Size(143, 19);
            lblInverted.Text = Net2WebAttendanceMgr.Resources.Lang.isUnchecked;

            Label l411 = new Label();
            l411.AutoSize = false;
            l411.Location = new Point(intWidth - 113, 15);
            l411.Size = new Size(61, 19);
            l411.Text = Net2WebAttendanceMgr.Resources.Lang.output;
            l411.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            // Passing false selects the IO board position (y = 47) and stores the radios in
            // alarmIoControls.radioButtons.
            Panel panelSetA_RelayOutput = RelayOutputSetting(intWidth, Prop, IsColored, false);

            Label l2102 = new Label();
            l2102.AutoSize = false;
            l2102.Location = new Point(10, 15);
            l2102.Size = new Size(82, 19);
            l2102.Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard;

            ComboBox cmbIoBoard = new ComboBox();
            cmbIoBoard.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbIoBoard.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIoBoard.FormattingEnabled = true;
            cmbIoBoard.Location = new Point(10, 47);
            cmbIoBoard.Size = new Size(panel_width - 134, 27);
            cmbIoBoard.SelectedIndexChanged += new EventHandler(cmbSelection_SelectedIndexChanged);
            Prop.alarmIoControls.comboBox = cmbIoBoard;

            panelAlarmIoBoard.Controls.Add(cbIoBoardInverted);
            panelAlarmIoBoard.Controls.Add(lblInverted);
            panelAlarmIoBoard.Controls.Add(panelSetA_RelayOutput);
            panelAlarmIoBoard.Controls.Add(l2102);
            panelAlarmIoBoard.Controls.Add(cmbIoBoard);
            panelAlarmIoBoard.Controls.Add(l411);
            return panelAlarmIoBoard;
        }

        /// <summary>
        /// Builds the ACU mode content: ACU combo with validate button, toggle IO board combo with
        /// relay radios, on-delay and timeout inputs, and four option checkboxes, each stored in
        /// Prop.alarmAcuControls. The whole panel is disabled when CanEdit is false.
        /// </summary>
        private Panel CreateAlarmACUPanel(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 2;
            Panel panelSetAlarmACU = new Panel();
            panelSetAlarmACU.Location = new Point(1, 1);
            panelSetAlarmACU.Size = new Size(intWidth, 291);
            panelSetAlarmACU.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelSetAlarmACU.Enabled = CanEdit;
            panelSetAlarmACU.BackColor = IsColored ? Color.WhiteSmoke : Color.White;

            Label l868 = new Label();
            l868.AutoSize = false;
            l868.Location = new Point(10, 5);
            l868.Size = new Size(79, 19);
            l868.Text = Net2WebAttendanceMgr.Resources.Lang.alarmACUFull;

            ComboBox cmbAlarmACU = new ComboBox();
            cmbAlarmACU.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbAlarmACU.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAlarmACU.FormattingEnabled = true;
            cmbAlarmACU.Location = new Point(10, 27);
            cmbAlarmACU.Size = new Size(intWidth - 134, 27);
            cmbAlarmACU.SelectedIndexChanged += new EventHandler(cmbSelection_SelectedIndexChanged);
            toolTip.SetToolTip(cmbAlarmACU, Net2WebAttendanceMgr.Resources.Lang.ttSelectAlarmACU);

            Label l561 = new Label();
            l561.AutoSize = false;
            l561.Location = new Point(10, 57);
            l561.Size = new Size(400, 19);
            l561.Text = Net2WebAttendanceMgr.Resources.Lang.alarmACUToggleIOBoard;

            ComboBox cmbSelAlarmACU = new ComboBox();
            cmbSelAlarmACU.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbSelAlarmACU.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSelAlarmACU.FormattingEnabled = true;
            cmbSelAlarmACU.Location = new Point(10, 79);
            cmbSelAlarmACU.Size = new Size(intWidth - 134, 27);
            cmbSelAlarmACU.SelectedIndexChanged += new EventHandler(cmbSelection_SelectedIndexChanged);
            toolTip.SetToolTip(cmbSelAlarmACU, Net2WebAttendanceMgr.Resources.Lang.ttSelectAlarmACUToggleIOBoard);

            Label l411 = new Label();
            l411.AutoSize = false;
            l411.Location = new Point(intWidth - 113, 57);
            l411.Size = new Size(61, 19);
            l411.Text = Net2WebAttendanceMgr.Resources.Lang.output;
            l411.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            // Passing true places the radios beside the toggle combo at y = 79 and stores them in
            // alarmAcuControls.toggleIoRadios.
            Panel panelRBtn = RelayOutputSetting(intWidth, Prop, IsColored, true);

            Label l722 = new Label();
            l722.AutoSize = false;
            l722.Location = new Point(10, 121);
            l722.Size = new Size(115, 19);
            l722.Text = Net2WebAttendanceMgr.Resources.Lang.alarmOnDelay;

            NumericUpDown nudAlarmOnDelay = new NumericUpDown();
            nudAlarmOnDelay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nudAlarmOnDelay.Location = new Point(intWidth - 190, 119);
            // On-delay allows 0 to 300 seconds and starts at 30; the timeout below allows 10 to
            // 300 and starts at 10.
            nudAlarmOnDelay.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            nudAlarmOnDelay.Size = new Size(65, 27);
            nudAlarmOnDelay.TextAlign = HorizontalAlignment.Right;
            nudAlarmOnDelay.Value = new decimal(new int[] { 30, 0, 0, 0 });
            toolTip.SetToolTip(nudAlarmOnDelay, Net2WebAttendanceMgr.Resources.Lang.ttAlarmOnDelay);

            Label l12 = new Label();
            l12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            l12.AutoSize = false;
            l12.Location = new Point(intWidth - 113, 121);
            l12.Size = new Size(90, 19);
            l12.Text = Net2WebAttendanceMgr.Resources.Lang.seconds;

            Label l611 = new Label();
            l611.AutoSize = false;
            l611.Location = new Point(10, 149);
            l611.Size = new Size(150, 19);
            l611.Text = Net2WebAttendanceMgr.Resources.Lang.alarmTimeout;

            NumericUpDown nudAlarmTimeOut = new NumericUpDown();
            nudAlarmTimeOut.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nudAlarmTimeOut.Location = new Point(intWidth - 190, 147);
            nudAlarmTimeOut.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            nudAlarmTimeOut.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            nudAlarmTimeOut.Size = new Size(65, 27);
            nudAlarmTimeOut.TextAlign = HorizontalAlignment.Right;
            nudAlarmTimeOut.Value = new decimal(new int[] { 10, 0, 0, 0 });
            toolTip.SetToolTip(nudAlarmTimeOut, Net2WebAttendanceMgr.Resources.Lang.ttAlarmTimeout);

            Label l611a = new Label();
            l611a.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            l611a.AutoSize = false;
            l611a.Location = new Point(intWidth - 113, 149);
            l611a.Size = new Size(90, 19);
            l611a.Text = Net2WebAttendanceMgr.Resources.Lang.seconds;

            Button btnACUConnect = new Button();
            btnACUConnect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnACUConnect.Location = new Point(intWidth - 109, 27);
            btnACUConnect.Size = new Size(96, 27);
            btnACUConnect.Text = Net2WebAttendanceMgr.Resources.Lang.validate;
            btnACUConnect.UseVisualStyleBackColor = true;
            // btnACU_Click finds this button's building through validateButton, so the assignment
            // of validateButton further down is required.
            btnACUConnect.Click += new EventHandler(btnACU_Click);
            toolTip.SetToolTip(btnACUConnect, Net2WebAttendanceMgr.Resources.Lang.ttValidateAlarmACU);

            CheckBox cbSetAlarmArmed = new CheckBox();
            cbSetAlarmArmed.CheckAlign = ContentAlignment.MiddleRight;
            cbSetAlarmArmed.TextAlign = ContentAlignment.MiddleLeft;
            cbSetAlarmArmed.Location = new Point(10, 177);
            cbSetAlarmArmed.Size = new Size(intWidth - 20, 23);
            cbSetAlarmArmed.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSetAlarmArmed.Text = Net2WebAttendanceMgr.Resources.Lang.cbSetAlarmArmed;
            toolTip.SetToolTip(cbSetAlarmArmed, Net2WebAttendanceMgr.Resources.Lang.ttCbSetAlarmArmed);

            CheckBox cbSetAlarmDisArmed = new CheckBox();
            cbSetAlarmDisArmed.CheckAlign = ContentAlignment.MiddleRight;
            cbSetAlarmDisArmed.TextAlign = ContentAlignment.MiddleLeft;
            cbSetAlarmDisArmed.Location = new Point(10, 205);
            cbSetAlarmDisArmed.Size = new Size(intWidth - 20, 23);
            cbSetAlarmDisArmed.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSetAlarmDisArmed.Text = Net2WebAttendanceMgr.Resources.Lang.cbSetAlarmDisArmed;
            toolTip.SetToolTip(cbSetAlarmDisArmed, Net2WebAttendanceMgr.Resources.Lang.ttCbSetAlarmDisArmed);

            CheckBox cbProhibitSwitchingOffTheAlarm = new CheckBox();
            cbProhibitSwitchingOffTheAlarm.CheckAlign = ContentAlignment.MiddleRight;
            cbProhibitSwitchingOffTheAlarm.TextAlign = ContentAlignment.MiddleLeft;
            cbProhibitSwitchingOffTheAlarm.Location = new Point(10, 233);
            cbProhibitSwitchingOffTheAlarm.Size = new Size(intWidth - 20, 23);
            cbProhibitSwitchingOffTheAlarm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbProhibitSwitchingOffTheAlarm.Text = Net2WebAttendanceMgr.Resources.Lang.cbProhibitSwitchingOffTheAlarm;
            cbProhibitSwitchingOffTheAlarm.CheckedChanged += cbProhibitSwitchingOffTheAlarm_CheckedChanged;
            toolTip.SetToolTip(cbProhibitSwitchingOffTheAlarm, Net2WebAttendanceMgr.Resources.Lang.ttCbProhibitSwitchingOffTheAlarm);

            CheckBox cbSwitchAlarmOffByCardOnly = new CheckBox();
            cbSwitchAlarmOffByCardOnly.CheckAlign = ContentAlignment.MiddleRight;
            cbSwitchAlarmOffByCardOnly.TextAlign = ContentAlignment.MiddleLeft;
            cbSwitchAlarmOffByCardOnly.Location = new Point(10, 261);
            cbSwitchAlarmOffByCardOnly.Size = new Size(intWidth - 20, 23);
            cbSwitchAlarmOffByCardOnly.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSwitchAlarmOffByCardOnly.Text = Net2WebAttendanceMgr.Resources.Lang.cbSwitchAlarmOffByCardOnly;
            // Card-only starts disabled under full control, and the prohibit handler keeps it
            // disabled when prohibit is unchecked.
            cbSwitchAlarmOffByCardOnly.Enabled = !HasFullControl;
            toolTip.SetToolTip(cbSwitchAlarmOffByCardOnly, Net2WebAttendanceMgr.Resources.Lang.ttCbSwitchAlarmOffByCardOnly);

            // The Tag link lets the prohibit handler reach its own building's card-only checkbox
            // without searching rAlarmSwitchingPro.
            cbProhibitSwitchingOffTheAlarm.Tag = cbSwitchAlarmOffByCardOnly;

            Prop.alarmAcuControls.validateButton = btnACUConnect;
            Prop.alarmAcuControls.acuCombo = cmbAlarmACU;
            Prop.alarmAcuControls.toggleIoCombo = cmbSelAlarmACU;
            Prop.alarmAcuControls.alarmOnDelayInput = nudAlarmOnDelay;
            Prop.alarmAcuControls.alarmTimeoutInput = nudAlarmTimeOut;
            Prop.alarmAcuControls.armedEventCheck = cbSetAlarmArmed;
            Prop.alarmAcuControls.disarmedEventCheck = cbSetAlarmDisArmed;
            Prop.alarmAcuControls.cardOnlyCheck = cbSwitchAlarmOffByCardOnly;
            Prop.alarmAcuControls.prohibitOffCheck = cbProhibitSwitchingOffTheAlarm;

            panelSetAlarmACU.Controls.Add(btnACUConnect);
            panelSetAlarmACU.Controls.Add(l611a);
            panelSetAlarmACU.Controls.Add(nudAlarmTimeOut);
            panelSetAlarmACU.Controls.Add(l611);
            panelSetAlarmACU.Controls.Add(l12);
            panelSetAlarmACU.Controls.Add(nudAlarmOnDelay);
            panelSetAlarmACU.Controls.Add(l722);
            panelSetAlarmACU.Controls.Add(l868);
            panelSetAlarmACU.Controls.Add(cmbAlarmACU);
            panelSetAlarmACU.Controls.Add(l561);
            panelSetAlarmACU.Controls.Add(l411);
            panelSetAlarmACU.Controls.Add(panelRBtn);
            panelSetAlarmACU.Controls.Add(cmbSelAlarmACU);
            panelSetAlarmACU.Controls.Add(cbSetAlarmArmed);
            panelSetAlarmACU.Controls.Add(cbSetAlarmDisArmed);
            panelSetAlarmACU.Controls.Add(cbProhibitSwitchingOffTheAlarm);
            panelSetAlarmACU.Controls.Add(cbSwitchAlarmOffByCardOnly);
            return panelSetAlarmACU;
        }

        /// <summary>
        /// While switching off is prohibited, card-only is cleared and disabled. Unchecking
        /// prohibit enables card-only again, unless full control keeps it disabled.
        /// </summary>
        private void cbProhibitSwitchingOffTheAlarm_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox OnOff = sender as CheckBox;
            if (OnOff == null)
            {
                return;
            }
            // Without a checkbox in Tag, the handler does nothing.
            CheckBox LinkedCheckBox = OnOff.Tag as CheckBox;
            if (LinkedCheckBox == null)
            {
                return;
            }
            if (OnOff.Checked)
            {
                // Clearing as well as disabling resets the card-only value to false whenever
                // prohibit is checked.
                LinkedCheckBox.Enabled = false;
                LinkedCheckBox.Checked = false;
            }
            else
            {
                LinkedCheckBox.Enabled = !HasFullControl;
            }
        }

        /// <summary>
        /// Creates four relay radios in one small panel, so they are exclusive only within that
        /// panel. Relay 1 sits leftmost at x = 12 and each following one 20 pixels further right.
        /// Each radio's array slot is its relay number minus one, which GetRelayNum and
        /// SetRelayButton rely on. IsAlarmSwitching picks the position and which array is filled.
        /// </summary>
        private Panel RelayOutputSetting(int intWidth, DevicePanelControls Prop, bool IsColor, bool IsAlarmSwitching = false)
        {
            Panel panelSetA_RelayOutput = new Panel();
            panelSetA_RelayOutput.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelSetA_RelayOutput.BackColor = Color.Cornsilk;
            if (IsAlarmSwitching)
            {
                panelSetA_RelayOutput.Location = new Point(intWidth - 109, 79);
            }
            else
            {
                panelSetA_RelayOutput.Location = new Point(intWidth - 109, 47);
            }
            panelSetA_RelayOutput.Size = new Size(96, 27);
            // The final background follows IsColor, so the relay panel matches its building panel.
            panelSetA_RelayOutput.BackColor = IsColor ? Color.WhiteSmoke : Color.White;

            RadioButton rbRelay4 = new RadioButton();
            rbRelay4.AutoSize = false;
            rbRelay4.Location = new Point(72, 7);
            rbRelay4.Size = new Size(14, 13);
            rbRelay4.TabIndex = 3;
            rbRelay4.TabStop = true;
            rbRelay4.Tag = ResourceStrings.Text95();
            rbRelay4.UseVisualStyleBackColor = true;
            // Every relay radio raises SettingsChanged on each change, so picking a relay can
            // raise it twice: once for the old radio and once for the new one.
            rbRelay4.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay3 = new RadioButton();
            rbRelay3.AutoSize = false;
            rbRelay3.Location = new Point(52, 7);
            rbRelay3.Size = new Size(14, 13);
            rbRelay3.TabStop = true;
            rbRelay3.Tag = ResourceStrings.Text96();
            rbRelay3.UseVisualStyleBackColor = true;
            rbRelay3.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay2 = new RadioButton();
            rbRelay2.AutoSize = false;
            rbRelay2.Location = new Point(32, 7);
            rbRelay2.Size = new Size(14, 13);
            rbRelay2.TabStop = true;
            rbRelay2.Tag = ResourceStrings.Text97();
            rbRelay2.UseVisualStyleBackColor = true;
            rbRelay2.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay1 = new RadioButton();
            rbRelay1.AutoSize = false;
            rbRelay1.Location = new Point(12, 7);
            rbRelay1.Size = new Size(14, 13);
            rbRelay1.TabStop = true;
            rbRelay1.Tag = ResourceStrings.Text98();
            rbRelay1.UseVisualStyleBackColor = true;
            rbRelay1.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            panelSetA_RelayOutput.Controls.Add(rbRelay4);
            panelSetA_RelayOutput.Controls.Add(rbRelay3);
            panelSetA_RelayOutput.Controls.Add(rbRelay2);
            panelSetA_RelayOutput.Controls.Add(rbRelay1);

            if (IsAlarmSwitching)
            {
                Prop.alarmAcuControls.toggleIoRadios[0] = rbRelay1;
                Prop.alarmAcuControls.toggleIoRadios[1] = rbRelay2;
                Prop.alarmAcuControls.toggleIoRadios[2] = rbRelay3;
                Prop.alarmAcuControls.toggleIoRadios[3] = rbRelay4;
            }
            else
            {
                Prop.alarmIoControls.radioButtons[0] = rbRelay1;
                Prop.alarmIoControls.radioButtons[1] = rbRelay2;
                Prop.alarmIoControls.radioButtons[2] = rbRelay3;
                Prop.alarmIoControls.radioButtons[3] = rbRelay4;
            }
            return panelSetA_RelayOutput;
        }

        /// <summary>
        /// Builds the clearing-on-alarm content: the not-used and IO board radios, which are
        /// exclusive within this panel, and the clearing tab control, which starts hidden and
        /// without its page.
        /// </summary>
        private Panel clwPanel(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 2;
            Panel panelClearingAlarmIoboard = new Panel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(1, 1),
                Size = new Size(intWidth, 310)
            };
            panelClearingAlarmIoboard.BackColor = IsColored ? Color.WhiteSmoke : Color.White;

            Label l18 = new Label();
            l18.AutoSize = false;
            l18.Location = new Point(7, 3);
            l18.Size = new Size(339, 19);
            l18.Text = Net2WebAttendanceMgr.Resources.Lang.alarmClearingPurpose;

            RadioButton rbClearingAlarmIOBoard = new RadioButton();
            rbClearingAlarmIOBoard.AutoSize = false;
            rbClearingAlarmIOBoard.Location = new Point(165, 22);
            rbClearingAlarmIOBoard.Size = new Size(89, 23);
            rbClearingAlarmIOBoard.Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard;
            rbClearingAlarmIOBoard.UseVisualStyleBackColor = true;
            // Clearing radios have only the clearing handler, which raises SettingsChanged itself
            // when one becomes checked.
            rbClearingAlarmIOBoard.CheckedChanged += new EventHandler(rbSelection_CheckedChanged_ClearingAlarm);
            Prop.clearingIoRadio = rbClearingAlarmIOBoard;

            RadioButton rbClearingAlarmNone = new RadioButton();
            rbClearingAlarmNone.AutoSize = false;
            rbClearingAlarmNone.Checked = true;
            rbClearingAlarmNone.Location = new Point(11, 22);
            rbClearingAlarmNone.Size = new Size(85, 23);
            rbClearingAlarmNone.TabStop = true;
            rbClearingAlarmNone.Text = Net2WebAttendanceMgr.Resources.Lang.IsNotUsed;
            rbClearingAlarmNone.UseVisualStyleBackColor = true;
            rbClearingAlarmNone.Checked = true;
            rbClearingAlarmNone.CheckedChanged += new EventHandler(rbSelection_CheckedChanged_ClearingAlarm);
            Prop.clearingNotUsedRadio = rbClearingAlarmNone;

            TabControl tcClrAlarmSetp = clwTabControl(intWidth, Prop, IsColored);

            panelClearingAlarmIoboard.Controls.Add(l18);
            panelClearingAlarmIoboard.Controls.Add(tcClrAlarmSetp);
            panelClearingAlarmIoboard.Controls.Add(rbClearingAlarmIOBoard);
            panelClearingAlarmIoboard.Controls.Add(rbClearingAlarmNone);
            return panelClearingAlarmIoboard;
        }

        /// <summary>
        /// The page built by the call below is not added here. It is kept in Prop.clearingIoTabPage
        /// and added by rbSelection_CheckedChanged_ClearingAlarm when the IO board radio is
        /// checked.
        /// </summary>
        private TabControl clwTabControl(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int intWidth = panel_width - 6;
            TabControl tcClrAlarmSetp = new TabControl();
            tcClrAlarmSetp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tcClrAlarmSetp.Location = new Point(3, 45);
            tcClrAlarmSetp.SelectedIndex = 0;
            tcClrAlarmSetp.Size = new Size(intWidth, 265);
            tcClrAlarmSetp.Visible = false;
            Prop.clearingTabs = tcClrAlarmSetp;
            BuildTabPageAlarmIOBoard_Panel_ClearingAlarm(intWidth, Prop, IsColored);
            return tcClrAlarmSetp;
        }

        private TabPage BuildTabPageAlarmIOBoard_Panel_ClearingAlarm(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 8;
            TabPage tpClrIOBoard = new TabPage();
            tpClrIOBoard.Location = new Point(4, 28);
            tpClrIOBoard.Padding = new Padding(3);
            tpClrIOBoard.Size = new Size(controls_width, 121);
            tpClrIOBoard.Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard;
            tpClrIOBoard.Visible = false;
            Prop.clearingIoTabPage = tpClrIOBoard;

            Panel tabpanelClrIOBoard = BuildTabPageAlarmIOBoard_Panel_ClrIOB(controls_width, Prop, IsColored);

            tpClrIOBoard.Controls.Add(tabpanelClrIOBoard);

            return tpClrIOBoard;
        }

        /// <summary>
        /// Builds the clearing IO board content: board combo, relay radios and invert checkbox,
        /// stored in Prop.clearingControls for GetAlarmClearingActions and LoadSettings.
        /// </summary>
        private Panel BuildTabPageAlarmIOBoard_Panel_ClrIOB(int panel_width, DevicePanelControls Prop, bool IsColored)
        {
            int controls_width = panel_width - 2;
            Panel panelClearingAlarmIoboard = new Panel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(1, 1),
                Size = new Size(controls_width, 231)
            };
            panelClearingAlarmIoboard.BackColor = IsColored ? Color.WhiteSmoke : Color.White;

            CheckBox cbClearingAlarmIoBoardInverted = new CheckBox();
            cbClearingAlarmIoBoardInverted.AutoSize = false;
            cbClearingAlarmIoBoardInverted.CheckAlign = ContentAlignment.MiddleRight;
            cbClearingAlarmIoBoardInverted.Location = new Point(10, 88);
            cbClearingAlarmIoBoardInverted.Size = new Size(294, 23);
            cbClearingAlarmIoBoardInverted.Text = Net2WebAttendanceMgr.Resources.Lang.clearingRelayInverted;
            cbClearingAlarmIoBoardInverted.UseVisualStyleBackColor = true;
            Prop.clearingControls.invertCheck = cbClearingAlarmIoBoardInverted;

            Label l22 = new Label();
            l22.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            l22.AutoSize = false;
            l22.Location = new Point(controls_width - 113, 15);
            l22.Size = new Size(42, 19);
            l22.Text = Net2WebAttendanceMgr.Resources.Lang.input;

            Label l2102 = new Label();
            l2102.AutoSize = false;
            l2102.Location = new Point(10, 15);
            l2102.Size = new Size(82, 19);
            l2102.Text = Net2WebAttendanceMgr.Resources.Lang.alarmIOBoard;

            ComboBox cmbSettingClearingAlarmIoBoard = new ComboBox();
            cmbSettingClearingAlarmIoBoard.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbSettingClearingAlarmIoBoard.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSettingClearingAlarmIoBoard.FormattingEnabled = true;
            cmbSettingClearingAlarmIoBoard.Location = new Point(10, 47);
            cmbSettingClearingAlarmIoBoard.Size = new Size(controls_width - 134, 27);
            cmbSettingClearingAlarmIoBoard.SelectedIndexChanged += new EventHandler(cmbSelection_SelectedIndexChanged);
            Prop.clearingControls.comboBox = cmbSettingClearingAlarmIoBoard;

            Panel panelSetA_RelayOutput = ClearingRelayOutputSetting(controls_width, Prop, IsColored);

            panelClearingAlarmIoboard.Controls.Add(l2102);
            panelClearingAlarmIoboard.Controls.Add(cbClearingAlarmIoBoardInverted);
            panelClearingAlarmIoboard.Controls.Add(l22);
            panelClearingAlarmIoboard.Controls.Add(panelSetA_RelayOutput);
            panelClearingAlarmIoboard.Controls.Add(cmbSettingClearingAlarmIoBoard);
            return panelClearingAlarmIoboard;
        }

        /// <summary>
        /// Same four-radio layout as RelayOutputSetting, fixed at the y = 47 position. It fills
        /// clearingControls.radioButtons, again with relay n at index n − 1.
        /// </summary>
        private Panel ClearingRelayOutputSetting(int intWidth, DevicePanelControls Prop, bool IsColored)
        {
            Panel panelSetClr = new Panel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.Cornsilk,
                Location = new Point(intWidth - 109, 47),
                Size = new Size(96, 27)
            };
            panelSetClr.BackColor = IsColored ? Color.WhiteSmoke : Color.White;

            RadioButton rbRelay4 = new RadioButton();
            rbRelay4.AutoSize = false;
            rbRelay4.Location = new Point(72, 7);
            rbRelay4.Size = new Size(14, 13);
            rbRelay4.TabStop = true;
            rbRelay4.Tag = ResourceStrings.Text95();
            rbRelay4.UseVisualStyleBackColor = true;
            rbRelay4.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay3 = new RadioButton();
            rbRelay3.AutoSize = false;
            rbRelay3.Location = new Point(52, 7);
            rbRelay3.Size = new Size(14, 13);
            rbRelay3.TabStop = true;
            rbRelay3.Tag = ResourceStrings.Text96();
            rbRelay3.UseVisualStyleBackColor = true;
            rbRelay3.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay2 = new RadioButton();
            rbRelay2.AutoSize = false;
            rbRelay2.Location = new Point(32, 7);
            rbRelay2.Size = new Size(14, 13);
            rbRelay2.TabStop = true;
            rbRelay2.Tag = ResourceStrings.Text97();
            rbRelay2.UseVisualStyleBackColor = true;
            rbRelay2.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            RadioButton rbRelay1 = new RadioButton();
            rbRelay1.AutoSize = false;
            rbRelay1.Location = new Point(12, 7);
            rbRelay1.Size = new Size(14, 13);
            rbRelay1.TabStop = true;
            rbRelay1.Tag = ResourceStrings.Text98();
            rbRelay1.UseVisualStyleBackColor = true;
            rbRelay1.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);

            Prop.clearingControls.radioButtons[0] = rbRelay1;
            Prop.clearingControls.radioButtons[1] = rbRelay2;
            Prop.clearingControls.radioButtons[2] = rbRelay3;
            Prop.clearingControls.radioButtons[3] = rbRelay4;

            panelSetClr.Controls.Add(rbRelay4);
            panelSetClr.Controls.Add(rbRelay3);
            panelSetClr.Controls.Add(rbRelay2);
            panelSetClr.Controls.Add(rbRelay1);
            return panelSetClr;
        }

        /// <summary>
        /// Replaces the designer texts of the title and the enable checkbox with localized ones.
        /// </summary>
        private void SetLanguageStrings(ToolTip tt)
        {
            toolTip = tt;

            lblName.Text = Net2WebAttendanceMgr.Resources.Lang.alarmRelatedSettings;
            cbUseAlarmResetting.Text = Net2WebAttendanceMgr.Resources.Lang.enableAlarmFunctionality;
        }

        /// <summary>
        /// The single place where SettingsChanged is raised; nothing happens when no handler is
        /// attached.
        /// </summary>
        private void ValueChangedToEvent()
        {
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void rbSelection_CheckedChanged(object sender, EventArgs e)
        {
            ValueChangedToEvent();
        }

        private void cmbSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueChangedToEvent();
        }

        /// <summary>
        /// Sends the validation request for one building: the selected ACU becomes the alarm ACU
        /// and every other entry in the same combo is listed as a slave. For example, with serials
        /// 101, 102 and 103 and 102 selected, AlarmACU is 102 and SlaveACUs is [101, 103]. With
        /// nothing selected, AlarmACU is 0 and all three are slaves.
        /// </summary>
        private void btnACU_Click(object sender, EventArgs e)
        {
            ComboBox Cmb = GetComboBoxByButton(sender as Button);
            if (Cmb != null)
            {
                int SelectedIndex = Cmb.SelectedIndex;
                int alarmAcuSerial;

                if (SelectedIndex < 0)
                {
                    alarmAcuSerial = 0;
                }
                else
                {
                    // The casts rely on the ACU combo holding only DeviceRecord items, as
                    // PopulateControls fills it.
                    DeviceRecord DevR = (DeviceRecord)Cmb.Items[SelectedIndex];
                    alarmAcuSerial = DevR.SerialNumber;
                }
                AlarmACUValidationParams ACUValidationParameters = new AlarmACUValidationParams()
                {
                    Culture = Thread.CurrentThread.CurrentCulture,
                    AlarmACU = alarmAcuSerial,
                    SlaveACUs = new List<int>()
                };
                for (int i = 0; i < Cmb.Items.Count; i++)
                {
                    if (i != SelectedIndex)
                    {
                        DeviceRecord DevR = (DeviceRecord)Cmb.Items[i];
                        ACUValidationParameters.SlaveACUs.Add(DevR.SerialNumber);
                    }
                }
                ValidateRequested?.Invoke(this, ACUValidationParameters);
            }
        }

        /// <summary>
        /// Keeps panelInside enabled only while alarm functionality is enabled. The getters also
        /// check this box and return empty results when it is clear.
        /// </summary>
        private void cbUseAlarmResetting_CheckedChanged(object sender, EventArgs e)
        {
            panelInside.Enabled = cbUseAlarmResetting.Checked;
            ValueChangedToEvent();
        }

        /// <summary>
        /// Disposes the component container when disposing; child controls still attached to this
        /// control are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed layout: title label, enable checkbox and a scrolling panel holding
        /// panelInside. The sample building layout placed in panelInside here is detached by the
        /// constructor and replaced by BuildUI. The only event wired here is the enable checkbox's
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new Label();
            cbUseAlarmResetting = new CheckBox();
            panelUseAlarmResetting = new Panel();
            panelInside = new Panel();
            panelCenter = new Panel();
            lblBuilding = new Label();
            label1 = new Label();
            tcSetupGroups = new TabControl();
            tpAlarmSwitching = new TabPage();
            panelAlarmSwitchingCenter = new Panel();
            l1 = new Label();
            tcAlarmSWSetup = new TabControl();
            tpIOBoard = new TabPage();
            panelAlarmIOBoard = new Panel();
            l4 = new Label();
            cbIOBoardInverted = new CheckBox();
            lblIOBoardInverted = new Label();
            panelIOBoardRelays = new Panel();
            rbIOBoardRelay4 = new RadioButton();
            rbIOBoardRelay3 = new RadioButton();
            rbIOBoardRelay2 = new RadioButton();
            rbIOBoardRelay1 = new RadioButton();
            l2106 = new Label();
            cmbAlarmDevice = new ComboBox();
            l2107 = new Label();
            tpACU = new TabPage();
            panelAlarmACU = new Panel();
            cbSetAlarmDisArmed = new CheckBox();
            cbSetAlarmArmed = new CheckBox();
            btnACUConnect = new Button();
            lblAlarmTimeOutSec = new Label();
            nudAlarmTimeOut = new NumericUpDown();
            lblAlarmTimeOut = new Label();
            lblAlarmOnDelaySec = new Label();
            nudAlarmOnDelay = new NumericUpDown();
            lblAlarmOnDelay = new Label();
            l8 = new Label();
            cmbAlarmACU = new ComboBox();
            l11 = new Label();
            rbAlarmSwitchingACU = new RadioButton();
            rbAlarmSwitchingIOBoard = new RadioButton();
            rbAlarmSwitchingNone = new RadioButton();
            tpClearingOnAlarm = new TabPage();
            panelAlarmClearingCenter = new Panel();
            l2 = new Label();
            tcClrAlarmSetp = new TabControl();
            tpClrIOBoard = new TabPage();
            panelAlarmSwitchingClrIOB = new Panel();
            cbClearingInverted = new CheckBox();
            l22 = new Label();
            panelSetClr = new Panel();
            rbAlarmClearingIOB4 = new RadioButton();
            rbAlarmClearingIOB3 = new RadioButton();
            rbAlarmClearingIOB2 = new RadioButton();
            rbAlarmClearingIOB1 = new RadioButton();
            l262 = new Label();
            cmbAlarmClearingDevice = new ComboBox();
            rbClearingAlarmIOBoard = new RadioButton();
            rbClearingAlarmNone = new RadioButton();
            panelUseAlarmResetting.SuspendLayout();
            panelInside.SuspendLayout();
            panelCenter.SuspendLayout();
            tcSetupGroups.SuspendLayout();
            tpAlarmSwitching.SuspendLayout();
            panelAlarmSwitchingCenter.SuspendLayout();
            tcAlarmSWSetup.SuspendLayout();
            tpIOBoard.SuspendLayout();
            panelAlarmIOBoard.SuspendLayout();
            panelIOBoardRelays.SuspendLayout();
            tpACU.SuspendLayout();
            panelAlarmACU.SuspendLayout();
            ((ISupportInitialize)nudAlarmTimeOut).BeginInit();
            ((ISupportInitialize)nudAlarmOnDelay).BeginInit();
            tpClearingOnAlarm.SuspendLayout();
            panelAlarmClearingCenter.SuspendLayout();
            tcClrAlarmSetp.SuspendLayout();
            tpClrIOBoard.SuspendLayout();
            panelAlarmSwitchingClrIOB.SuspendLayout();
            panelSetClr.SuspendLayout();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new Font(ResourceStrings.Text8(), 26.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblName.Location = new Point(12, 4);
            lblName.Name = ResourceStrings.Text20();
            lblName.Size = new Size(329, 42);
            lblName.TabIndex = 63;
            lblName.Text = ResourceStrings.Text99();
            // 
            // cbUseAlarmResetting
            // 
            cbUseAlarmResetting.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbUseAlarmResetting.AutoSize = true;
            cbUseAlarmResetting.CheckAlign = ContentAlignment.MiddleRight;
            cbUseAlarmResetting.Location = new Point(354, 44);
            cbUseAlarmResetting.Name = ResourceStrings.Text100();
            cbUseAlarmResetting.Size = new Size(202, 23);
            cbUseAlarmResetting.TabIndex = 69;
            cbUseAlarmResetting.Text = ResourceStrings.Text101();
            cbUseAlarmResetting.TextAlign = ContentAlignment.MiddleRight;
            cbUseAlarmResetting.UseVisualStyleBackColor = true;
            cbUseAlarmResetting.CheckedChanged += new EventHandler(cbUseAlarmResetting_CheckedChanged);
            // 
            // panelUseAlarmResetting
            // 
            panelUseAlarmResetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelUseAlarmResetting.AutoScroll = true;
            panelUseAlarmResetting.BackColor = SystemColors.Control;
            panelUseAlarmResetting.Controls.Add(panelInside);
            panelUseAlarmResetting.Location = new Point(19, 76);
            panelUseAlarmResetting.Name = ResourceStrings.Text102();
            panelUseAlarmResetting.Size = new Size(537, 312);
            panelUseAlarmResetting.TabIndex = 70;
            // 
            // panelInside
            // 
            panelInside.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelInside.BackColor = Color.Silver;
            panelInside.Controls.Add(panelCenter);
            panelInside.Location = new Point(1, 1);
            panelInside.Name = ResourceStrings.Text103();
            panelInside.Size = new Size(502, 324);
            panelInside.TabIndex = 0;
            // 
            // panelCenter
            // 
            panelCenter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelCenter.BackColor = Color.WhiteSmoke;
            panelCenter.Controls.Add(lblBuilding);
            panelCenter.Controls.Add(label1);
            panelCenter.Controls.Add(tcSetupGroups);
            panelCenter.Location = new Point(2, 2);
            panelCenter.Name = ResourceStrings.Text104();
            panelCenter.Size = new Size(515, 319);
            panelCenter.TabIndex = 71;
            // 
            // lblBuilding
            // 
            lblBuilding.AutoSize = true;
            lblBuilding.Font = new Font(ResourceStrings.Text8(), 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblBuilding.Location = new Point(139, 4);
            lblBuilding.Name = ResourceStrings.Text105();
            lblBuilding.Size = new Size(140, 23);
            lblBuilding.TabIndex = 72;
            lblBuilding.Text = ResourceStrings.Text106();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font(ResourceStrings.Text8(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(11, 6);
            label1.Name = ResourceStrings.Text107();
            label1.Size = new Size(66, 19);
            label1.TabIndex = 71;
            label1.Text = ResourceStrings.Text108();
            // 
            // tcSetupGroups
            // 
            tcSetupGroups.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tcSetupGroups.Controls.Add(tpAlarmSwitching);
            tcSetupGroups.Controls.Add(tpClearingOnAlarm);
            tcSetupGroups.Location = new Point(2, 30);
            tcSetupGroups.Name = ResourceStrings.Text109();
            tcSetupGroups.SelectedIndex = 0;
            tcSetupGroups.Size = new Size(511, 286);
            tcSetupGroups.TabIndex = 70;
            // 
            // tpAlarmSwitching
            // 
            tpAlarmSwitching.BackColor = Color.Transparent;
            tpAlarmSwitching.Controls.Add(panelAlarmSwitchingCenter);
            tpAlarmSwitching.Location = new Point(4, 28);
            tpAlarmSwitching.Name = ResourceStrings.Text110();
            tpAlarmSwitching.Padding = new Padding(3);
            tpAlarmSwitching.Size = new Size(503, 254);
            tpAlarmSwitching.TabIndex = 0;
            tpAlarmSwitching.Text = ResourceStrings.Text111();
            // 
            // panelAlarmSwitchingCenter
            // 
            panelAlarmSwitchingCenter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelAlarmSwitchingCenter.BackColor = Color.Transparent;
            panelAlarmSwitchingCenter.Controls.Add(l1);
            panelAlarmSwitchingCenter.Controls.Add(tcAlarmSWSetup);
            panelAlarmSwitchingCenter.Controls.Add(rbAlarmSwitchingACU);
            panelAlarmSwitchingCenter.Controls.Add(rbAlarmSwitchingIOBoard);
            panelAlarmSwitchingCenter.Controls.Add(rbAlarmSwitchingNone);
            panelAlarmSwitchingCenter.Location = new Point(1, 1);
            panelAlarmSwitchingCenter.Name = ResourceStrings.Text112();
            panelAlarmSwitchingCenter.Size = new Size(497, 254);
            panelAlarmSwitchingCenter.TabIndex = 0;
            // 
            // l1
            // 
            l1.AutoSize = true;
            l1.Location = new Point(7, 3);
            l1.Name = ResourceStrings.Text113();
            l1.Size = new Size(317, 19);
            l1.TabIndex = 13;
            l1.Text = ResourceStrings.Text114();
            // 
            // tcAlarmSWSetup
            // 
            tcAlarmSWSetup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tcAlarmSWSetup.Controls.Add(tpIOBoard);
            tcAlarmSWSetup.Controls.Add(tpACU);
            tcAlarmSWSetup.Location = new Point(3, 45);
            tcAlarmSWSetup.Name = ResourceStrings.Text115();
            tcAlarmSWSetup.SelectedIndex = 0;
            tcAlarmSWSetup.Size = new Size(491, 202);
            tcAlarmSWSetup.TabIndex = 12;
            tcAlarmSWSetup.Visible = false;
            // 
            // tpIOBoard
            // 
            tpIOBoard.BackColor = SystemColors.Control;
            tpIOBoard.Controls.Add(panelAlarmIOBoard);
            tpIOBoard.Location = new Point(4, 28);
            tpIOBoard.Name = ResourceStrings.Text116();
            tpIOBoard.Padding = new Padding(3);
            tpIOBoard.Size = new Size(483, 170);
            tpIOBoard.TabIndex = 0;
            tpIOBoard.Text = ResourceStrings.Text117();
            // 
            // panelAlarmIOBoard
            // 
            panelAlarmIOBoard.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelAlarmIOBoard.BackColor = Color.Transparent;
            panelAlarmIOBoard.Controls.Add(l4);
            panelAlarmIOBoard.Controls.Add(cbIOBoardInverted);
            panelAlarmIOBoard.Controls.Add(lblIOBoardInverted);
            panelAlarmIOBoard.Controls.Add(panelIOBoardRelays);
            panelAlarmIOBoard.Controls.Add(l2106);
            panelAlarmIOBoard.Controls.Add(cmbAlarmDevice);
            panelAlarmIOBoard.Controls.Add(l2107);
            panelAlarmIOBoard.Location = new Point(1, 1);
            panelAlarmIOBoard.Name = ResourceStrings.Text118();
            panelAlarmIOBoard.Size = new Size(481, 166);
            panelAlarmIOBoard.TabIndex = 2;
            // 
            // l4
            // 
            l4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            l4.AutoSize = true;
            l4.Location = new Point(386, 15);
            l4.Name = ResourceStrings.Text119();
            l4.Size = new Size(61, 19);
            l4.TabIndex = 76;
            l4.Text = ResourceStrings.Text120();
            // 
            // cbIOBoardInverted
            // 
            cbIOBoardInverted.AutoSize = true;
            cbIOBoardInverted.Location = new Point(159, 92);
            cbIOBoardInverted.Name = ResourceStrings.Text121();
            cbIOBoardInverted.Size = new Size(15, 14);
            cbIOBoardInverted.TabIndex = 75;
            cbIOBoardInverted.UseVisualStyleBackColor = true;
            // 
            // lblIOBoardInverted
            // 
            lblIOBoardInverted.Location = new Point(10, 88);
            lblIOBoardInverted.Name = ResourceStrings.Text122();
            lblIOBoardInverted.Size = new Size(143, 19);
            lblIOBoardInverted.TabIndex = 74;
            lblIOBoardInverted.Text = ResourceStrings.Text123();
            lblIOBoardInverted.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelIOBoardRelays
            // 
            panelIOBoardRelays.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelIOBoardRelays.BackColor = Color.Cornsilk;
            panelIOBoardRelays.Controls.Add(rbIOBoardRelay4);
            panelIOBoardRelays.Controls.Add(rbIOBoardRelay3);
            panelIOBoardRelays.Controls.Add(rbIOBoardRelay2);
            panelIOBoardRelays.Controls.Add(rbIOBoardRelay1);
            panelIOBoardRelays.Location = new Point(372, 47);
            panelIOBoardRelays.Name = ResourceStrings.Text124();
            panelIOBoardRelays.Size = new Size(96, 27);
            panelIOBoardRelays.TabIndex = 73;
            // 
            // rbIOBoardRelay4
            // 
            rbIOBoardRelay4.AutoSize = true;
            rbIOBoardRelay4.Location = new Point(72, 7);
            rbIOBoardRelay4.Name = ResourceStrings.Text125();
            rbIOBoardRelay4.Size = new Size(14, 13);
            rbIOBoardRelay4.TabIndex = 3;
            rbIOBoardRelay4.TabStop = true;
            rbIOBoardRelay4.Tag = ResourceStrings.Text95();
            rbIOBoardRelay4.UseVisualStyleBackColor = true;
            // 
            // rbIOBoardRelay3
            // 
            rbIOBoardRelay3.AutoSize = true;
            rbIOBoardRelay3.Location = new Point(52, 7);
            rbIOBoardRelay3.Name = ResourceStrings.Text126();
            rbIOBoardRelay3.Size = new Size(14, 13);
            rbIOBoardRelay3.TabIndex = 2;
            rbIOBoardRelay3.TabStop = true;
            rbIOBoardRelay3.Tag = ResourceStrings.Text96();
            rbIOBoardRelay3.UseVisualStyleBackColor = true;
            // 
            // rbIOBoardRelay2
            // 
            rbIOBoardRelay2.AutoSize = true;
            rbIOBoardRelay2.Location = new Point(32, 7);
            rbIOBoardRelay2.Name = ResourceStrings.Text127();
            rbIOBoardRelay2.Size = new Size(14, 13);
            rbIOBoardRelay2.TabIndex = 1;
            rbIOBoardRelay2.TabStop = true;
            rbIOBoardRelay2.Tag = ResourceStrings.Text97();
            rbIOBoardRelay2.UseVisualStyleBackColor = true;
            // 
            // rbIOBoardRelay1
            // 
            rbIOBoardRelay1.AutoSize = true;
            rbIOBoardRelay1.Location = new Point(12, 7);
            rbIOBoardRelay1.Name = ResourceStrings.Text128();
            rbIOBoardRelay1.Size = new Size(14, 13);
            rbIOBoardRelay1.TabIndex = 0;
            rbIOBoardRelay1.TabStop = true;
            rbIOBoardRelay1.Tag = ResourceStrings.Text98();
            rbIOBoardRelay1.UseVisualStyleBackColor = true;
            // 
            // l2106
            // 
            l2106.AutoSize = true;
            l2106.Location = new Point(10, 15);
            l2106.Name = ResourceStrings.Text129();
            l2106.Size = new Size(82, 19);
            l2106.TabIndex = 72;
            l2106.Text = ResourceStrings.Text130();
            // 
            // cmbAlarmDevice
            // 
            cmbAlarmDevice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbAlarmDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAlarmDevice.FormattingEnabled = true;
            cmbAlarmDevice.Location = new Point(10, 47);
            cmbAlarmDevice.Name = ResourceStrings.Text131();
            cmbAlarmDevice.Size = new Size(347, 27);
            cmbAlarmDevice.TabIndex = 71;
            // 
            // l2107
            // 
            l2107.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            l2107.Location = new Point(141, 15);
            l2107.Name = ResourceStrings.Text132();
            l2107.Size = new Size(216, 23);
            l2107.TabIndex = 70;
            l2107.Text = ResourceStrings.Text133();
            l2107.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tpACU
            // 
            tpACU.BackColor = SystemColors.Control;
            tpACU.Controls.Add(panelAlarmACU);
            tpACU.Location = new Point(4, 28);
            tpACU.Name = ResourceStrings.Text134();
            tpACU.Padding = new Padding(3);
            tpACU.Size = new Size(483, 170);
            tpACU.TabIndex = 1;
            tpACU.Text = ResourceStrings.Text135();
            // 
            // panelAlarmACU
            // 
            panelAlarmACU.BackColor = Color.Chocolate;
            panelAlarmACU.Controls.Add(cbSetAlarmDisArmed);
            panelAlarmACU.Controls.Add(cbSetAlarmArmed);
            panelAlarmACU.Controls.Add(btnACUConnect);
            panelAlarmACU.Controls.Add(lblAlarmTimeOutSec);
            panelAlarmACU.Controls.Add(nudAlarmTimeOut);
            panelAlarmACU.Controls.Add(lblAlarmTimeOut);
            panelAlarmACU.Controls.Add(lblAlarmOnDelaySec);
            panelAlarmACU.Controls.Add(nudAlarmOnDelay);
            panelAlarmACU.Controls.Add(lblAlarmOnDelay);
            panelAlarmACU.Controls.Add(l8);
            panelAlarmACU.Controls.Add(cmbAlarmACU);
            panelAlarmACU.Controls.Add(l11);
            panelAlarmACU.Location = new Point(1, 1);
            panelAlarmACU.Name = ResourceStrings.Text136();
            panelAlarmACU.Size = new Size(502, 176);
            panelAlarmACU.TabIndex = 88;
            // 
            // cbSetAlarmDisArmed
            // 
            cbSetAlarmDisArmed.CheckAlign = ContentAlignment.MiddleRight;
            cbSetAlarmDisArmed.Location = new Point(10, 145);
            cbSetAlarmDisArmed.Name = ResourceStrings.Text137();
            cbSetAlarmDisArmed.Size = new Size(465, 23);
            cbSetAlarmDisArmed.TabIndex = 91;
            cbSetAlarmDisArmed.Text = ResourceStrings.Text138();
            cbSetAlarmDisArmed.UseVisualStyleBackColor = true;
            // 
            // cbSetAlarmArmed
            // 
            cbSetAlarmArmed.CheckAlign = ContentAlignment.MiddleRight;
            cbSetAlarmArmed.Location = new Point(10, 117);
            cbSetAlarmArmed.Name = ResourceStrings.Text139();
            cbSetAlarmArmed.Size = new Size(465, 23);
            cbSetAlarmArmed.TabIndex = 90;
            cbSetAlarmArmed.Text = ResourceStrings.Text140();
            cbSetAlarmArmed.UseVisualStyleBackColor = true;
            // 
            // btnACUConnect
            // 
            btnACUConnect.Location = new Point(396, 27);
            btnACUConnect.Name = ResourceStrings.Text141();
            btnACUConnect.Size = new Size(96, 27);
            btnACUConnect.TabIndex = 89;
            btnACUConnect.Text = ResourceStrings.Text142();
            btnACUConnect.UseVisualStyleBackColor = true;
            // 
            // lblAlarmTimeOutSec
            // 
            lblAlarmTimeOutSec.AutoSize = true;
            lblAlarmTimeOutSec.Location = new Point(415, 89);
            lblAlarmTimeOutSec.Name = ResourceStrings.Text143();
            lblAlarmTimeOutSec.Size = new Size(72, 19);
            lblAlarmTimeOutSec.TabIndex = 88;
            lblAlarmTimeOutSec.Text = ResourceStrings.Text144();
            // 
            // nudAlarmTimeOut
            // 
            nudAlarmTimeOut.Location = new Point(342, 87);
            nudAlarmTimeOut.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            nudAlarmTimeOut.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            nudAlarmTimeOut.Name = ResourceStrings.Text145();
            nudAlarmTimeOut.Size = new Size(65, 27);
            nudAlarmTimeOut.TabIndex = 87;
            nudAlarmTimeOut.TextAlign = HorizontalAlignment.Right;
            nudAlarmTimeOut.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lblAlarmTimeOut
            // 
            lblAlarmTimeOut.AutoSize = true;
            lblAlarmTimeOut.Location = new Point(10, 89);
            lblAlarmTimeOut.Name = ResourceStrings.Text146();
            lblAlarmTimeOut.Size = new Size(105, 19);
            lblAlarmTimeOut.TabIndex = 86;
            lblAlarmTimeOut.Text = ResourceStrings.Text147();
            // 
            // lblAlarmOnDelaySec
            // 
            lblAlarmOnDelaySec.AutoSize = true;
            lblAlarmOnDelaySec.Location = new Point(415, 61);
            lblAlarmOnDelaySec.Name = ResourceStrings.Text148();
            lblAlarmOnDelaySec.Size = new Size(72, 19);
            lblAlarmOnDelaySec.TabIndex = 84;
            lblAlarmOnDelaySec.Text = ResourceStrings.Text144();
            // 
            // nudAlarmOnDelay
            // 
            nudAlarmOnDelay.Location = new Point(342, 59);
            nudAlarmOnDelay.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            nudAlarmOnDelay.Name = ResourceStrings.Text149();
            nudAlarmOnDelay.Size = new Size(65, 27);
            nudAlarmOnDelay.TabIndex = 83;
            nudAlarmOnDelay.TextAlign = HorizontalAlignment.Right;
            // 
            // lblAlarmOnDelay
            // 
            lblAlarmOnDelay.AutoSize = true;
            lblAlarmOnDelay.Location = new Point(10, 61);
            lblAlarmOnDelay.Name = ResourceStrings.Text150();
            lblAlarmOnDelay.Size = new Size(115, 19);
            lblAlarmOnDelay.TabIndex = 82;
            lblAlarmOnDelay.Text = ResourceStrings.Text151();
            // 
            // l8
            // 
            l8.AutoSize = true;
            l8.Location = new Point(10, 5);
            l8.Name = ResourceStrings.Text152();
            l8.Size = new Size(79, 19);
            l8.TabIndex = 81;
            l8.Text = ResourceStrings.Text153();
            // 
            // cmbAlarmACU
            // 
            cmbAlarmACU.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbAlarmACU.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAlarmACU.FormattingEnabled = true;
            cmbAlarmACU.Location = new Point(10, 27);
            cmbAlarmACU.Name = ResourceStrings.Text154();
            cmbAlarmACU.Size = new Size(368, 27);
            cmbAlarmACU.TabIndex = 80;
            // 
            // l11
            // 
            l11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            l11.Location = new Point(95, 5);
            l11.Name = ResourceStrings.Text155();
            l11.Size = new Size(341, 23);
            l11.TabIndex = 79;
            l11.Text = ResourceStrings.Text156();
            l11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // rbAlarmSwitchingACU
            // 
            rbAlarmSwitchingACU.AutoSize = true;
            rbAlarmSwitchingACU.Location = new Point(321, 22);
            rbAlarmSwitchingACU.Name = ResourceStrings.Text157();
            rbAlarmSwitchingACU.Size = new Size(55, 23);
            rbAlarmSwitchingACU.TabIndex = 11;
            rbAlarmSwitchingACU.Text = ResourceStrings.Text135();
            rbAlarmSwitchingACU.UseVisualStyleBackColor = true;
            // 
            // rbAlarmSwitchingIOBoard
            // 
            rbAlarmSwitchingIOBoard.AutoSize = true;
            rbAlarmSwitchingIOBoard.Location = new Point(165, 22);
            rbAlarmSwitchingIOBoard.Name = ResourceStrings.Text158();
            rbAlarmSwitchingIOBoard.Size = new Size(89, 23);
            rbAlarmSwitchingIOBoard.TabIndex = 10;
            rbAlarmSwitchingIOBoard.Text = ResourceStrings.Text117();
            rbAlarmSwitchingIOBoard.UseVisualStyleBackColor = true;
            // 
            // rbAlarmSwitchingNone
            // 
            rbAlarmSwitchingNone.AutoSize = true;
            rbAlarmSwitchingNone.Checked = true;
            rbAlarmSwitchingNone.Location = new Point(11, 22);
            rbAlarmSwitchingNone.Name = ResourceStrings.Text159();
            rbAlarmSwitchingNone.Size = new Size(85, 23);
            rbAlarmSwitchingNone.TabIndex = 9;
            rbAlarmSwitchingNone.TabStop = true;
            rbAlarmSwitchingNone.Text = ResourceStrings.Text160();
            rbAlarmSwitchingNone.UseVisualStyleBackColor = true;
            // 
            // tpClearingOnAlarm
            // 
            tpClearingOnAlarm.BackColor = Color.Transparent;
            tpClearingOnAlarm.Controls.Add(panelAlarmClearingCenter);
            tpClearingOnAlarm.Location = new Point(4, 28);
            tpClearingOnAlarm.Name = ResourceStrings.Text161();
            tpClearingOnAlarm.Padding = new Padding(3);
            tpClearingOnAlarm.Size = new Size(503, 254);
            tpClearingOnAlarm.TabIndex = 1;
            tpClearingOnAlarm.Text = ResourceStrings.Text162();
            // 
            // panelAlarmClearingCenter
            // 
            panelAlarmClearingCenter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelAlarmClearingCenter.BackColor = Color.GhostWhite;
            panelAlarmClearingCenter.Controls.Add(l2);
            panelAlarmClearingCenter.Controls.Add(tcClrAlarmSetp);
            panelAlarmClearingCenter.Controls.Add(rbClearingAlarmIOBoard);
            panelAlarmClearingCenter.Controls.Add(rbClearingAlarmNone);
            panelAlarmClearingCenter.Location = new Point(1, 1);
            panelAlarmClearingCenter.Name = ResourceStrings.Text163();
            panelAlarmClearingCenter.Size = new Size(535, 198);
            panelAlarmClearingCenter.TabIndex = 0;
            // 
            // l2
            // 
            l2.AutoSize = true;
            l2.Location = new Point(7, 3);
            l2.Name = ResourceStrings.Text164();
            l2.Size = new Size(339, 19);
            l2.TabIndex = 15;
            l2.Text = ResourceStrings.Text165();
            // 
            // tcClrAlarmSetp
            // 
            tcClrAlarmSetp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tcClrAlarmSetp.Controls.Add(tpClrIOBoard);
            tcClrAlarmSetp.Location = new Point(3, 45);
            tcClrAlarmSetp.Name = ResourceStrings.Text166();
            tcClrAlarmSetp.SelectedIndex = 0;
            tcClrAlarmSetp.Size = new Size(495, 153);
            tcClrAlarmSetp.TabIndex = 14;
            tcClrAlarmSetp.Visible = false;
            // 
            // tpClrIOBoard
            // 
            tpClrIOBoard.BackColor = SystemColors.Control;
            tpClrIOBoard.Controls.Add(panelAlarmSwitchingClrIOB);
            tpClrIOBoard.Location = new Point(4, 28);
            tpClrIOBoard.Name = ResourceStrings.Text167();
            tpClrIOBoard.Padding = new Padding(3);
            tpClrIOBoard.Size = new Size(487, 121);
            tpClrIOBoard.TabIndex = 0;
            tpClrIOBoard.Text = ResourceStrings.Text117();
            // 
            // panelAlarmSwitchingClrIOB
            // 
            panelAlarmSwitchingClrIOB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelAlarmSwitchingClrIOB.BackColor = SystemColors.Control;
            panelAlarmSwitchingClrIOB.Controls.Add(cbClearingInverted);
            panelAlarmSwitchingClrIOB.Controls.Add(l22);
            panelAlarmSwitchingClrIOB.Controls.Add(panelSetClr);
            panelAlarmSwitchingClrIOB.Controls.Add(l262);
            panelAlarmSwitchingClrIOB.Controls.Add(cmbAlarmClearingDevice);
            panelAlarmSwitchingClrIOB.Location = new Point(1, 1);
            panelAlarmSwitchingClrIOB.Name = ResourceStrings.Text168();
            panelAlarmSwitchingClrIOB.Size = new Size(485, 119);
            panelAlarmSwitchingClrIOB.TabIndex = 1;
            // 
            // cbClearingInverted
            // 
            cbClearingInverted.AutoSize = true;
            cbClearingInverted.CheckAlign = ContentAlignment.MiddleRight;
            cbClearingInverted.Location = new Point(10, 88);
            cbClearingInverted.Name = ResourceStrings.Text169();
            cbClearingInverted.Size = new Size(294, 23);
            cbClearingInverted.TabIndex = 74;
            cbClearingInverted.Text = ResourceStrings.Text170();
            cbClearingInverted.UseVisualStyleBackColor = true;
            // 
            // l22
            // 
            l22.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            l22.AutoSize = true;
            l22.Location = new Point(372, 15);
            l22.Name = ResourceStrings.Text171();
            l22.Size = new Size(42, 19);
            l22.TabIndex = 73;
            l22.Text = ResourceStrings.Text172();
            // 
            // panelSetClr
            // 
            panelSetClr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelSetClr.BackColor = Color.Cornsilk;
            panelSetClr.Controls.Add(rbAlarmClearingIOB4);
            panelSetClr.Controls.Add(rbAlarmClearingIOB3);
            panelSetClr.Controls.Add(rbAlarmClearingIOB2);
            panelSetClr.Controls.Add(rbAlarmClearingIOB1);
            panelSetClr.Location = new Point(376, 47);
            panelSetClr.Name = ResourceStrings.Text173();
            panelSetClr.Size = new Size(96, 27);
            panelSetClr.TabIndex = 72;
            // 
            // rbAlarmClearingIOB4
            // 
            rbAlarmClearingIOB4.AutoSize = true;
            rbAlarmClearingIOB4.Location = new Point(72, 7);
            rbAlarmClearingIOB4.Name = ResourceStrings.Text174();
            rbAlarmClearingIOB4.Size = new Size(14, 13);
            rbAlarmClearingIOB4.TabIndex = 3;
            rbAlarmClearingIOB4.TabStop = true;
            rbAlarmClearingIOB4.Tag = ResourceStrings.Text95();
            rbAlarmClearingIOB4.UseVisualStyleBackColor = true;
            // 
            // rbAlarmClearingIOB3
            // 
            rbAlarmClearingIOB3.AutoSize = true;
            rbAlarmClearingIOB3.Location = new Point(52, 7);
            rbAlarmClearingIOB3.Name = ResourceStrings.Text175();
            rbAlarmClearingIOB3.Size = new Size(14, 13);
            rbAlarmClearingIOB3.TabIndex = 2;
            rbAlarmClearingIOB3.TabStop = true;
            rbAlarmClearingIOB3.Tag = ResourceStrings.Text96();
            rbAlarmClearingIOB3.UseVisualStyleBackColor = true;
            // 
            // rbAlarmClearingIOB2
            // 
            rbAlarmClearingIOB2.AutoSize = true;
            rbAlarmClearingIOB2.Location = new Point(32, 7);
            rbAlarmClearingIOB2.Name = ResourceStrings.Text176();
            rbAlarmClearingIOB2.Size = new Size(14, 13);
            rbAlarmClearingIOB2.TabIndex = 1;
            rbAlarmClearingIOB2.TabStop = true;
            rbAlarmClearingIOB2.Tag = ResourceStrings.Text97();
            rbAlarmClearingIOB2.UseVisualStyleBackColor = true;
            // 
            // rbAlarmClearingIOB1
            // 
            rbAlarmClearingIOB1.AutoSize = true;
            rbAlarmClearingIOB1.Location = new Point(12, 7);
            rbAlarmClearingIOB1.Name = ResourceStrings.Text177();
            rbAlarmClearingIOB1.Size = new Size(14, 13);
            rbAlarmClearingIOB1.TabIndex = 0;
            rbAlarmClearingIOB1.TabStop = true;
            rbAlarmClearingIOB1.Tag = ResourceStrings.Text98();
            rbAlarmClearingIOB1.UseVisualStyleBackColor = true;
            // 
            // l262
            // 
            l262.AutoSize = true;
            l262.Location = new Point(10, 15);
            l262.Name = ResourceStrings.Text178();
            l262.Size = new Size(82, 19);
            l262.TabIndex = 71;
            l262.Text = ResourceStrings.Text130();
            // 
            // cmbAlarmClearingDevice
            // 
            cmbAlarmClearingDevice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbAlarmClearingDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAlarmClearingDevice.FormattingEnabled = true;
            cmbAlarmClearingDevice.Location = new Point(10, 47);
            cmbAlarmClearingDevice.Name = ResourceStrings.Text179();
            cmbAlarmClearingDevice.Size = new Size(351, 27);
            cmbAlarmClearingDevice.TabIndex = 70;
            // 
            // rbClearingAlarmIOBoard
            // 
            rbClearingAlarmIOBoard.AutoSize = true;
            rbClearingAlarmIOBoard.Location = new Point(165, 22);
            rbClearingAlarmIOBoard.Name = ResourceStrings.Text180();
            rbClearingAlarmIOBoard.Size = new Size(89, 23);
            rbClearingAlarmIOBoard.TabIndex = 13;
            rbClearingAlarmIOBoard.Text = ResourceStrings.Text117();
            rbClearingAlarmIOBoard.UseVisualStyleBackColor = true;
            // 
            // rbClearingAlarmNone
            // 
            rbClearingAlarmNone.AutoSize = true;
            rbClearingAlarmNone.Checked = true;
            rbClearingAlarmNone.Location = new Point(11, 22);
            rbClearingAlarmNone.Name = ResourceStrings.Text181();
            rbClearingAlarmNone.Size = new Size(85, 23);
            rbClearingAlarmNone.TabIndex = 12;
            rbClearingAlarmNone.TabStop = true;
            rbClearingAlarmNone.Text = ResourceStrings.Text160();
            rbClearingAlarmNone.UseVisualStyleBackColor = true;
            // 
            // AlarmSettingsControl
            // 
            AutoScaleDimensions = new SizeF(8F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelUseAlarmResetting);
            Controls.Add(cbUseAlarmResetting);
            Controls.Add(lblName);
            Font = new Font(ResourceStrings.Text8(), 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4);
            Name = ResourceStrings.Text182();
            Size = new Size(574, 388);
            panelUseAlarmResetting.ResumeLayout(false);
            panelInside.ResumeLayout(false);
            panelCenter.ResumeLayout(false);
            panelCenter.PerformLayout();
            tcSetupGroups.ResumeLayout(false);
            tpAlarmSwitching.ResumeLayout(false);
            panelAlarmSwitchingCenter.ResumeLayout(false);
            panelAlarmSwitchingCenter.PerformLayout();
            tcAlarmSWSetup.ResumeLayout(false);
            tpIOBoard.ResumeLayout(false);
            panelAlarmIOBoard.ResumeLayout(false);
            panelAlarmIOBoard.PerformLayout();
            panelIOBoardRelays.ResumeLayout(false);
            panelIOBoardRelays.PerformLayout();
            tpACU.ResumeLayout(false);
            panelAlarmACU.ResumeLayout(false);
            panelAlarmACU.PerformLayout();
            ((ISupportInitialize)nudAlarmTimeOut).EndInit();
            ((ISupportInitialize)nudAlarmOnDelay).EndInit();
            tpClearingOnAlarm.ResumeLayout(false);
            panelAlarmClearingCenter.ResumeLayout(false);
            panelAlarmClearingCenter.PerformLayout();
            tcClrAlarmSetp.ResumeLayout(false);
            tpClrIOBoard.ResumeLayout(false);
            panelAlarmSwitchingClrIOB.ResumeLayout(false);
            panelAlarmSwitchingClrIOB.PerformLayout();
            panelSetClr.ResumeLayout(false);
            panelSetClr.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Combo entry for an IO board. The combo shows DisplayText through ToString, while
        /// MacAddress is the value SelectIoBoard matches and the getters save.
        /// </summary>
        private class ComboItem
        {
            public string DisplayText;
            public string MacAddress;

            public ComboItem(string displayText, string macAddress)
            {
                DisplayText = displayText;
                MacAddress = macAddress;
            }

            public override string ToString()
            {
                return DisplayText;
            }
        }

        /// <summary>
        /// Controls of the alarm-switching IO board mode; radioButtons holds relay n at index n −
        /// 1.
        /// </summary>
        private class OutputIoControls
        {
            internal ComboBox comboBox;
            internal CheckBox invertCheck;
            internal RadioButton[] radioButtons = new RadioButton[4];
        }

        /// <summary>
        /// Controls of the clearing-on-alarm IO board page, following the same index rule as
        /// OutputIoControls.
        /// </summary>
        private class ClearingIoControls
        {
            internal ComboBox comboBox;
            internal CheckBox invertCheck;
            internal RadioButton[] radioButtons = new RadioButton[4];
        }

        /// <summary>
        /// Controls of the ACU mode page. acuCombo holds DeviceRecord items while toggleIoCombo
        /// holds ComboItem entries, so the two are read with different casts.
        /// </summary>
        private class AlarmAcuPanelControls
        {
            internal ComboBox acuCombo;
            internal ComboBox toggleIoCombo;
            internal NumericUpDown alarmOnDelayInput;
            internal NumericUpDown alarmTimeoutInput;
            internal CheckBox armedEventCheck;
            internal CheckBox disarmedEventCheck;
            internal CheckBox prohibitOffCheck;
            internal CheckBox cardOnlyCheck;
            internal Button validateButton;
            internal RadioButton[] toggleIoRadios = new RadioButton[4];
        }

        /// <summary>
        /// Slave ACU checkboxes read by ReadSlaveAcuSetup; each box's Tag must be a DeviceRecord.
        /// </summary>
        private class SlaveAcuListControls
        {
            internal List<CheckBox> slaveCheckBoxes;

            internal SlaveAcuListControls()
            {
                slaveCheckBoxes = new List<CheckBox>();
            }
        }

        /// <summary>
        /// Everything needed to read one building panel back, keyed by building name in
        /// rAlarmSwitchingPro. The tab pages are kept here because they are added to and removed
        /// from their tab controls as modes change.
        /// </summary>
        private class DevicePanelControls
        {
            internal string buildingName;
            internal RadioButton alarmAcuRadio;
            internal RadioButton ioBoardRadio;
            internal RadioButton notUsedRadio;
            internal RadioButton clearingIoRadio;
            internal RadioButton clearingNotUsedRadio;
            internal TabControl alarmModeTabs;
            internal TabControl clearingTabs;
            internal TabPage alarmAcuTabPage;
            internal TabPage ioBoardTabPage;
            internal TabPage clearingIoTabPage;
            internal OutputIoControls alarmIoControls;
            internal AlarmAcuPanelControls alarmAcuControls;
            internal ClearingIoControls clearingControls;
            internal SlaveAcuListControls slaveAcuControls;
        }
    }
}
