/*
 * Presents attendance settings as a Windows Forms panel and exposes each value as a property that
 * reads or writes its control directly, so the control holds no copy of the numbers. The host
 * fills the three combo boxes through the Load*Items setters, then sets the values, and subscribes
 * through AddSettingsChanged to hear edits. Most control handlers end in OnSettingChanged, which
 * keeps the clear delay from exceeding the cancel time before raising settingsChanged.
 * ArrangeLayout restacks all group boxes whenever the daily-clear warning line appears or
 * disappears, and the auto log-out box and minutes field keep each other consistent around a
 * 60-minute floor.
 */
using System;

namespace AlarmSettings
{
    using A;

    using Resources;

    using Collections = global::System.Collections;
    using Forms = global::System.Windows.Forms;
    using net2webAttendanceMgr = global::Net2WebAttendanceMgr;

    public partial class AttendanceSettingsControl : Forms.UserControl
    {

        /// <summary>
        /// The tool tip is supplied and kept by the caller, so one tool tip can serve this control
        /// and its siblings.
        /// </summary>
        public AttendanceSettingsControl(Forms.ToolTip toolTip)
        {
            // Must run first: ApplyLanguage writes to controls that only exist after
            // InitializeComponent creates them.
            InitializeComponent();
            ApplyLanguage(toolTip);
        }

        /// <summary>
        /// Replaces the designer's resource texts with strings from the attendance manager's
        /// language resources, then attaches tool tips; a label and its check box or field often
        /// share one tip text.
        /// </summary>
        private void ApplyLanguage(Forms.ToolTip toolTip)
        {
            presenceSelectionGroupBox.Text = net2webAttendanceMgr.Resources.Lang.presenceSelection;
            headerLabel.Text = net2webAttendanceMgr.Resources.Lang.hdrAdditionalSettings;
            singleClickLabel.Text = net2webAttendanceMgr.Resources.Lang.enableSingleClick;
            singleClickDescriptionLabel.Text = net2webAttendanceMgr.Resources.Lang.allowSingleClick;
            roleGroupBox.Text = net2webAttendanceMgr.Resources.Lang.requiredStateChangeRole;
            roleLabel.Text = net2webAttendanceMgr.Resources.Lang.net2Role;
            extraFieldGroupBox.Text = net2webAttendanceMgr.Resources.Lang.extraFieldOnBrowserClient;
            extraFieldLabel.Text = net2webAttendanceMgr.Resources.Lang.extraField;

            inactiveUserGroupBox.Text = net2webAttendanceMgr.Resources.Lang.gbxInactiveUserHandling;
            showAsAbsentRadioButton.Text = net2webAttendanceMgr.Resources.Lang.rbShowAsAbsent;
            ignoreCompletelyRadioButton.Text = net2webAttendanceMgr.Resources.Lang.rbIgnoreCompletely;

            imagesGroupBox.Text = net2webAttendanceMgr.Resources.Lang.images;
            suppressUserImagesLabel.Text = net2webAttendanceMgr.Resources.Lang.suppressUserImages;

            dailyClearGroupBox.Text = net2webAttendanceMgr.Resources.Lang.autoClearBuilding;
            clearMinutesUnitLabel.Text = net2webAttendanceMgr.Resources.Lang.minutes;
            clearHoursUnitLabel.Text = net2webAttendanceMgr.Resources.Lang.hours;
            dailyClearLabel.Text = net2webAttendanceMgr.Resources.Lang.enableDailyClear;
            clearTimeLabel.Text = net2webAttendanceMgr.Resources.Lang.autoClearTime;
            overtimeReaderLabel.Text = net2webAttendanceMgr.Resources.Lang.overtimeReader;
            clearDelayLabel.Text = net2webAttendanceMgr.Resources.Lang.delayAdded;
            clearDelayHoursUnitLabel.Text = net2webAttendanceMgr.Resources.Lang.hours;
            cancelClearLabel.Text = net2webAttendanceMgr.Resources.Lang.cancelClearAfter;
            cancelClearHoursUnitLabel.Text = net2webAttendanceMgr.Resources.Lang.hours;

            autoLogOutGroupBox.Text = net2webAttendanceMgr.Resources.Lang.gbxAutoLogOut;
            autoLogOutLabel.Text = net2webAttendanceMgr.Resources.Lang.lblEnableAutoLogOut;
            autoLogOutAfterLabel.Text = net2webAttendanceMgr.Resources.Lang.lblAutoLogOutAfter;
            autoLogOutMinutesUnitLabel.Text = net2webAttendanceMgr.Resources.Lang.minutes;

            toolTip.SetToolTip(presenceSelectionGroupBox, net2webAttendanceMgr.Resources.Lang.ttPresenceSelectionMethod);
            toolTip.SetToolTip(singleClickDescriptionLabel, net2webAttendanceMgr.Resources.Lang.ttPresenceSelectionMethod);
            toolTip.SetToolTip(singleClickCheckBox, net2webAttendanceMgr.Resources.Lang.ttPresenceSelectionMethod);
            toolTip.SetToolTip(roleComboBox, net2webAttendanceMgr.Resources.Lang.ttNet2Role);
            toolTip.SetToolTip(extraFieldComboBox, net2webAttendanceMgr.Resources.Lang.ttExtraField);

            toolTip.SetToolTip(autoLogOutLabel, net2webAttendanceMgr.Resources.Lang.ttEnableAutoLogOut);
            toolTip.SetToolTip(autoLogOutCheckBox, net2webAttendanceMgr.Resources.Lang.ttEnableAutoLogOut);
            toolTip.SetToolTip(autoLogOutAfterLabel, net2webAttendanceMgr.Resources.Lang.ttEnableAutoLogOut);

            toolTip.SetToolTip(dailyClearLabel, net2webAttendanceMgr.Resources.Lang.ttEnableDailyClear);
            toolTip.SetToolTip(dailyClearCheckBox, net2webAttendanceMgr.Resources.Lang.ttEnableDailyClear);

            toolTip.SetToolTip(overtimeReaderLabel, net2webAttendanceMgr.Resources.Lang.ttOvertimeReader);
            toolTip.SetToolTip(overtimeReaderComboBox, net2webAttendanceMgr.Resources.Lang.ttOvertimeReader);

            toolTip.SetToolTip(clearDelayHoursUpDown, net2webAttendanceMgr.Resources.Lang.ttClearDelayHours);
            toolTip.SetToolTip(clearDelayLabel, net2webAttendanceMgr.Resources.Lang.ttClearDelayHours);

            toolTip.SetToolTip(cancelClearHoursUpDown, net2webAttendanceMgr.Resources.Lang.ttCancelClearAfter);
            toolTip.SetToolTip(cancelClearLabel, net2webAttendanceMgr.Resources.Lang.ttCancelClearAfter);

            toolTip.SetToolTip(showAsAbsentRadioButton, net2webAttendanceMgr.Resources.Lang.ttShowAsAbsent);
            toolTip.SetToolTip(ignoreCompletelyRadioButton, net2webAttendanceMgr.Resources.Lang.ttShowAsAbsent);

            toolTip.SetToolTip(suppressUserImagesCheckBox, net2webAttendanceMgr.Resources.Lang.ttSuppressUserImages);
        }

        /// <summary>
        /// The text is replaced even when the label ends up hidden, and the label is shown only
        /// while the daily-clear box is also checked.
        /// </summary>
        private void UpdateDailyClearWarning(bool active)
        {
            dailyClearWarningLabel.Text = active ? net2webAttendanceMgr.Resources.Lang.resetSameTime : ResourceStrings.Text7();
            bool visible = active && dailyClearCheckBox.Checked;
            ArrangeLayout(visible);
            dailyClearWarningLabel.Visible = visible;
        }

        /// <summary>
        /// Resets the daily-clear block to its base geometry first, so repeated calls never add the
        /// 26-pixel shift twice. With the designer label height of 19, the panel sits at 43, or 69
        /// with the warning.
        /// </summary>
        private void ArrangeLayout(bool showWarning)
        {
            dailyClearLabel.Top = 24;
            dailyClearCheckBox.Top = 27;
            dailyClearPanel.Top = dailyClearLabel.Top + dailyClearLabel.Height;

            dailyClearGroupBox.Height = 204;
            contentPanel.Height = 721;

            if (showWarning)
            {
                dailyClearLabel.Top += 26;
                dailyClearCheckBox.Top += 26;
                dailyClearPanel.Top += 26;
                dailyClearGroupBox.Height += 26;
                contentPanel.Height += 26;
            }

            // Stacks the group boxes top to bottom with a 6-pixel gap. Without the warning: 6 +
            // 204 + 6 = 216 for auto log-out, then 317, 436, 511, 586 and 655; with it, each moves
            // down 26.
            autoLogOutGroupBox.Top = dailyClearGroupBox.Top + dailyClearGroupBox.Height + 6;
            presenceSelectionGroupBox.Top = autoLogOutGroupBox.Top + autoLogOutGroupBox.Height + 6;
            roleGroupBox.Top = presenceSelectionGroupBox.Top + presenceSelectionGroupBox.Height + 6;
            extraFieldGroupBox.Top = roleGroupBox.Top + roleGroupBox.Height + 6;
            inactiveUserGroupBox.Top = extraFieldGroupBox.Top + extraFieldGroupBox.Height + 6;
            imagesGroupBox.Top = inactiveUserGroupBox.Top + inactiveUserGroupBox.Height + 6;
            // Overrides the 721 set above; without the warning it is 655 + 63 + 6 = 724, with it
            // 750.
            contentPanel.Height = imagesGroupBox.Top + imagesGroupBox.Height + 6;
        }

        /// <summary>
        /// Write-only: clears the list, then adds each option except those whose A() is 0 or 10.
        /// Null leaves the list empty.
        /// </summary>
        public Collections.Generic.List<AccessLevelOption> LoadRoleItems
        {
            set
            {
                roleComboBox.Items.Clear();

                if (value != null)
                {
                    foreach (AccessLevelOption item in value)
                    {
                        if (item.A() != 0 && item.A() != 10)
                        {
                            roleComboBox.Items.Add(item);
                        }

                    }
                }

                // Reapplies the stored reader selection through the CurrentSelection setter, which
                // matches it against the overtime reader list again.
                CurrentSelection = currentSelection;
            }
        }

        public Collections.Generic.List<ExtraFieldOption> LoadExtraFieldItems
        {
            set
            {
                extraFieldComboBox.Items.Clear();

                if (value != null)
                {
                    foreach (var item in value)
                    {
                        extraFieldComboBox.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reapplying the stored selection after loading lets a selection set before the items
        /// arrive take effect now.
        /// </summary>
        public Collections.Generic.List<OvertimeReaderOption> LoadOvertimeReaderItems
        {
            set
            {
                overtimeReaderComboBox.Items.Clear();

                if (value != null)
                {
                    foreach (OvertimeReaderOption item in value)
                    {
                        overtimeReaderComboBox.Items.Add(item);
                    }
                }

                this.CurrentSelection = currentSelection;
            }
        }

        /// <summary>
        /// The setter stores the value first, so with an empty list it is kept for a later
        /// LoadOvertimeReaderItems call.
        /// </summary>
        public ReaderSelection CurrentSelection
        {
            get
            {
                return currentSelection;
            }
            set
            {
                currentSelection = value;
                bool found = false;
                // Items are matched on the string from A() against value.ToString(); a null value
                // only matches an item whose A() is also null.
                string s = value == null ? null : value.ToString();

                for (int i = 0; i < overtimeReaderComboBox.Items.Count; i++)
                {
                    if (string.Equals((overtimeReaderComboBox.Items[i] as OvertimeReaderOption).A(), s))
                    {
                        overtimeReaderComboBox.SelectedIndex = i;
                        found = true;
                        break;
                    }
                }

                // With no match the first item is chosen. A changed SelectedIndex fires
                // OnOvertimeReaderChanged, which rebuilds currentSelection from that item and
                // replaces the value just stored.
                if (!found && overtimeReaderComboBox.Items.Count > 0)
                {
                    overtimeReaderComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reading with nothing selected returns a fixed resource string rather than null.
        /// </summary>
        public string SelectedExtraField
        {
            get
            {
                if (extraFieldComboBox.SelectedItem != null)
                {
                    return ((ExtraFieldOption)extraFieldComboBox.SelectedItem).A();
                }

                return ResourceStrings.Text7();
            }
            set
            {
                // Compares with string equality against each item's A(); when nothing matches, the
                // current selection stays as it was.
                for (int i = 0; i < extraFieldComboBox.Items.Count; i++)
                {
                    var item = extraFieldComboBox.Items[i];

                    if (item != null && (item as ExtraFieldOption).A() == value)
                    {
                        extraFieldComboBox.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for both the check box and its label, since clicking the label toggles the box. The
        /// warning needs both the last DailyClearActive value and a checked box.
        /// </summary>
        private void OnDailyClearCheckedChanged(object sender, EventArgs e)
        {
            dailyClearPanel.Enabled = dailyClearCheckBox.Checked;
            bool visible = dailyClearActive && dailyClearCheckBox.Checked;
            dailyClearWarningLabel.Visible = visible;
            ArrangeLayout(visible);
            this.OnSettingChanged(sender, e);
        }

        public bool DailyClearEnabled
        {
            get
            {
                return dailyClearCheckBox.Checked;
            }
            // The panel is set here too because CheckedChanged does not fire when the box already
            // holds the value.
            set
            {
                dailyClearCheckBox.Checked = value;
                dailyClearPanel.Enabled = value;
            }
        }

        public int ClearHours
        {
            get
            {
                return (int)clearHoursUpDown.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException outside its bounds, here 0 to
                // 23; ClearMinutes allows 0 to 59.
                clearHoursUpDown.Value = value;
            }
        }

        public int ClearMinutes
        {
            get
            {
                return (int)clearMinutesUpDown.Value;
            }
            set
            {
                clearMinutesUpDown.Value = value;
            }
        }

        /// <summary>
        /// Returns -1 when no role is selected; the setter leaves the selection unchanged when no
        /// item's A() equals the id.
        /// </summary>
        public int SelectedRoleId
        {
            get
            {
                if (roleComboBox.SelectedItem != null)
                {
                    return ((AccessLevelOption)roleComboBox.SelectedItem).A();
                }

                return -1;
            }
            set
            {
                for (int i = 0; i < roleComboBox.Items.Count; i++)
                {
                    var item = roleComboBox.Items[i];

                    if (item != null && (item as AccessLevelOption).A() == value)
                    {
                        roleComboBox.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        public int ClearDelayHours
        {
            get
            {
                return (int)clearDelayHoursUpDown.Value;
            }
            set
            {
                // Bounds are 1 to 6. The new value fires ValueChanged and so OnSettingChanged,
                // which lowers it to CancelClearHours if it is larger.
                clearDelayHoursUpDown.Value = value;
            }
        }

        public int CancelClearHours
        {
            get
            {
                return (int)cancelClearHoursUpDown.Value;
            }
            set
            {
                // Bounds are 1 to 18; lowering it below the delay makes OnSettingChanged pull the
                // delay down to match.
                cancelClearHoursUpDown.Value = value;
            }
        }

        public bool SuppressUserImages
        {
            get
            {
                return suppressUserImagesCheckBox.Checked;
            }
            set
            {
                suppressUserImagesCheckBox.Checked = value;
            }
        }

        public bool ShowAsAbsent
        {
            get
            {
                // Both radio buttons share one group box, but unchecking this one does not check
                // the other, so the setter checks it.
                return showAsAbsentRadioButton.Checked;
            }
            set
            {
                showAsAbsentRadioButton.Checked = value;
                ignoreCompletelyRadioButton.Checked = !value;
            }
        }

        /// <summary>
        /// Keeps the delay at or below the cancel time: delay 6 with cancel 4 becomes 4. That
        /// assignment fires the delay box's ValueChanged, so this handler runs once more inside
        /// itself and raises settingsChanged from there as well.
        /// </summary>
        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (ClearDelayHours > CancelClearHours)
            {
                ClearDelayHours = CancelClearHours;
            }

            if (settingsChanged != null)
            {
                settingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Tracks the chosen reader in currentSelection so CurrentSelection reads back what the
        /// user picked.
        /// </summary>
        private void OnOvertimeReaderChanged(object sender, EventArgs e)
        {
            if (overtimeReaderComboBox.SelectedItem != null)
            {
                OvertimeReaderOption reader = overtimeReaderComboBox.SelectedItem as OvertimeReaderOption;
                currentSelection = new ReaderSelection(reader.A());
            }
            else
            {
                currentSelection = null;
            }

            // Index 0 disables the delay and cancel fields; any other index, including -1 when
            // nothing is selected, enables them.
            bool isPeriodic = overtimeReaderComboBox.SelectedIndex != 0;
            clearDelayHoursUpDown.Enabled = isPeriodic;
            clearDelayLabel.Enabled = isPeriodic;
            clearDelayHoursUnitLabel.Enabled = isPeriodic;
            cancelClearHoursUpDown.Enabled = isPeriodic;
            cancelClearLabel.Enabled = isPeriodic;
            cancelClearHoursUnitLabel.Enabled = isPeriodic;
            this.OnSettingChanged(sender, e);
        }

        public bool SingleClickEnabled
        {
            get
            {
                return singleClickCheckBox.Checked;
            }
            set
            {
                singleClickCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// The event field is private, so subscribers register and unregister only through these
        /// two methods.
        /// </summary>
        public void AddSettingsChanged(EventHandler handler)
        {
            settingsChanged += handler;
        }

        public void RemoveSettingsChanged(EventHandler handler)
        {
            settingsChanged -= handler;
        }

        /// <summary>
        /// Write-only. UpdateDailyClearWarning uses the value passed to it, and the stored copy is
        /// read later by OnDailyClearCheckedChanged.
        /// </summary>
        public bool DailyClearActive
        {
            set
            {
                UpdateDailyClearWarning(value);
                dailyClearActive = value;
            }
        }

        public bool AutoLogOutEnabled
        {
            get
            {
                return autoLogOutCheckBox.Checked;
            }
            set
            {
                autoLogOutCheckBox.Checked = value;
            }
        }

        public int AutoLogOutMinutes
        {
            get
            {
                return (int)autoLogOutMinutesUpDown.Value;
            }
            // Writing the value first lets OnAutoLogOutMinutesChanged reset anything under 60 to
            // 0. Example: 30 becomes 0 and the box is unchecked; 90 stays and the box is checked.
            set
            {
                autoLogOutMinutesUpDown.Value = value;
                autoLogOutCheckBox.Checked = value >= 60;
            }
        }

        /// <summary>
        /// Checking the box with fewer than 60 minutes sets 600. Unchecking sets 0, which fires
        /// OnAutoLogOutMinutesChanged, and that finds the box already unchecked.
        /// </summary>
        private void OnAutoLogOutCheckedChanged(object sender, EventArgs e)
        {
            autoLogOutPanel.Enabled = autoLogOutCheckBox.Checked;

            if (autoLogOutCheckBox.Checked)
            {
                if (autoLogOutMinutesUpDown.Value < 60)
                {
                    autoLogOutMinutesUpDown.Value = 600;
                }
            }
            else
            {
                autoLogOutMinutesUpDown.Value = 0;
            }

            this.OnSettingChanged(sender, e);
        }

        private void OnSingleClickCheckedChanged(object sender, EventArgs e)
        {
            this.OnSettingChanged(sender, e);
        }

        /// <summary>
        /// The label and box toggle handlers work because changing Checked fires the box's own
        /// CheckedChanged handler, the same one a direct click on the box runs.
        /// </summary>
        private void OnSingleClickLabelClick(object sender, EventArgs e)
        {
            singleClickCheckBox.Checked = !singleClickCheckBox.Checked;
        }

        private void OnAutoLogOutLabelClick(object sender, EventArgs e)
        {
            autoLogOutCheckBox.Checked = !autoLogOutCheckBox.Checked;
        }

        private void OnDailyClearLabelClick(object sender, EventArgs e)
        {
            dailyClearCheckBox.Checked = !dailyClearCheckBox.Checked;
        }

        /// <summary>
        /// Any value under 60, typed or set by code, counts as switched off: the box is unchecked
        /// and the value forced to 0. This handler does not call OnSettingChanged itself.
        /// </summary>
        private void OnAutoLogOutMinutesChanged(object sender, EventArgs e)
        {
            if (autoLogOutMinutesUpDown.Value < 60)
            {
                autoLogOutCheckBox.Checked = false;
                autoLogOutMinutesUpDown.Value = 0;
            }
        }

        /// <summary>
        /// Last value given to DailyClearActive; false until the host sets it.
        /// </summary>
        private bool dailyClearActive;
        /// <summary>
        /// Shared by CurrentSelection and OnOvertimeReaderChanged; reapplied by both overtime
        /// reader and role item loading.
        /// </summary>
        private ReaderSelection currentSelection;
        private EventHandler settingsChanged;
    }
}
