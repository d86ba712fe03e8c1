/*
 * Lists the readers of a set of access-control devices as rows with two checkboxes each: one marks
 * the reader as giving access to an entrance, the other to the outside world. The chosen readers
 * are reported back as lists of reader IDs. The owner supplies device records, the two current ID
 * lists and a ready flag through the Set methods; rows are built only once all four are present,
 * and each later Set call rebuilds them. RebuildRows filters devices with IsRelevantDevice, lays
 * out one or two lines per device, and then ApplySelection ticks boxes from the stored ID lists.
 * Every checkbox change goes through CheckBox_CheckedChanged, which keeps paired boxes consistent
 * and raises the selection-changed event, while the Get methods read the ticked boxes back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using B;
using Net2Base.DAO;
using Resources;

namespace AlarmSettings
{
    public class ReaderAccessPanel : UserControl
    {
        /// <summary>
        /// Subscribers are raised after every checkbox change, including the changes ApplySelection
        /// and the pairing logic make from code, because setting Checked to a new value raises
        /// CheckedChanged.
        /// </summary>
        private EventHandler selectionChanged;

        /// <summary>
        /// Held by reference as passed to SetOutsideReaderIds; only read to decide which boxes
        /// start ticked, never updated from the checkboxes.
        /// </summary>
        private List<int> outsideReaderIds;

        private List<int> entranceReaderIds;

        private List<DeviceRecord> deviceRecords;

        /// <summary>
        /// Holds two ReaderRow entries per visual line, both pointing at the same pair of
        /// checkboxes, so it has twice as many entries as lines.
        /// </summary>
        private List<ReaderRow> readerRows;

        /// <summary>
        /// Zero until the first full RebuildRows, which sets it to 30 pixels.
        /// </summary>
        private int rowHeight;

        /// <summary>
        /// Counts devices shown, not lines, so a device with two reader lines adds one.
        /// </summary>
        private int rowCount;

        private bool isReady;

        /// <summary>
        /// Reset to false at the start of each full rebuild, so it reflects only the device records
        /// of the last rebuild.
        /// </summary>
        private bool entranceAccessEnabled;

        private bool outsideAccessEnabled;

        private System.ComponentModel.IContainer components;

        private Panel mainPanel;

        private GroupBox readersGroupBox;

        private Label headerLabel;

        private Panel scrollPanel;

        private Panel rowsPanel;

        private Label readerNameLabel;

        private Label outsideWorldLabel;

        private CheckBox sampleEntranceCheckBox;

        private Label sampleReaderLabel;

        private Label notApplicableLabel;

        private Label toInsideLabel;

        private CheckBox sampleOutsideCheckBox;

        private Label accessToLabel;

        /// <summary>
        /// Returns false, disabling the checkbox, when the To side is already an entrance or the
        /// outside world, when the From side is an entrance, when the To area controller is Global,
        /// Locker or Standard, or when the From side has no controller and is not the outside
        /// world. Example: ToDirectionIsEntrance true gives false here while IsToEntranceSelected
        /// gives true, so the box shows ticked but cannot be changed.
        /// </summary>
        private bool CanSelectToEntrance(DeviceRecord record)
        {
            if (record.ToDirectionIsEntrance || record.ToOutsideWorld || record.FromDirectionIsEntrance || record.ToAreaControllerType == DeviceRecord.ControllerType.Global || record.ToAreaControllerType == DeviceRecord.ControllerType.Locker || record.ToAreaControllerType == DeviceRecord.ControllerType.Standard || (record.FromAreaControllerType == DeviceRecord.ControllerType.None && !record.FromOutsideWorld))
            {
                return false;
            }
            return true;
        }

        private bool CanSelectFromEntrance(DeviceRecord record)
        {
            if (record.FromDirectionIsEntrance || record.FromOutsideWorld || record.ToDirectionIsEntrance || record.FromAreaControllerType == DeviceRecord.ControllerType.Global || record.FromAreaControllerType == DeviceRecord.ControllerType.Locker || record.FromAreaControllerType == DeviceRecord.ControllerType.Standard || (record.ToAreaControllerType == DeviceRecord.ControllerType.None && !record.ToOutsideWorld))
            {
                return false;
            }
            return true;
        }

        private bool CanSelectToOutside(DeviceRecord record)
        {
            if (record.ToOutsideWorld || record.ToDirectionIsEntrance || record.FromOutsideWorld || record.ToAreaControllerType == DeviceRecord.ControllerType.Global || record.ToAreaControllerType == DeviceRecord.ControllerType.Locker || record.ToAreaControllerType == DeviceRecord.ControllerType.Standard || (record.ToAreaControllerType == DeviceRecord.ControllerType.None && !record.ToOutsideWorld))
            {
                return false;
            }
            return true;
        }

        private bool CanSelectFromOutside(DeviceRecord record)
        {
            if (record.FromOutsideWorld || record.FromDirectionIsEntrance || record.ToOutsideWorld || record.FromAreaControllerType == DeviceRecord.ControllerType.Global || record.FromAreaControllerType == DeviceRecord.ControllerType.Locker || record.FromAreaControllerType == DeviceRecord.ControllerType.Standard || (record.FromAreaControllerType == DeviceRecord.ControllerType.None && !record.FromOutsideWorld))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the To side is itself an entrance, or when its reader ID is in the stored
        /// entrance list, the side is not the outside world and the direction gives access.
        /// </summary>
        private bool IsToEntranceSelected(DeviceRecord record)
        {
            return record.ToDirectionIsEntrance || (entranceReaderIds.Contains(record.ToReaderId) && !record.ToOutsideWorld && record.ToDirectionGivesAccess);
        }

        private bool IsToOutsideSelected(DeviceRecord record)
        {
            return record.ToOutsideWorld || (outsideReaderIds.Contains(record.ToReaderId) && !record.ToDirectionIsEntrance && record.ToDirectionGivesAccess);
        }

        private bool IsFromEntranceSelected(DeviceRecord record)
        {
            return record.FromDirectionIsEntrance || (entranceReaderIds.Contains(record.FromReaderId) && !record.FromOutsideWorld && record.FromDirectionGivesAccess);
        }

        private bool IsFromOutsideSelected(DeviceRecord record)
        {
            return record.FromOutsideWorld || (outsideReaderIds.Contains(record.FromReaderId) && !record.FromDirectionIsEntrance && record.FromDirectionGivesAccess);
        }

        /// <summary>
        /// Runs after the checkboxes exist; each assignment can raise CheckedChanged and so the
        /// pairing logic and the selection-changed event.
        /// </summary>
        private void ApplySelection()
        {
            foreach (ReaderRow row in readerRows)
            {
                row.EntranceCheckBox.Checked = row.IsToSide ? IsToEntranceSelected(row.DeviceRecord) : IsFromEntranceSelected(row.DeviceRecord);
                row.OutsideCheckBox.Checked = row.IsToSide ? IsToOutsideSelected(row.DeviceRecord) : IsFromOutsideSelected(row.DeviceRecord);
            }
        }

        /// <summary>
        /// Adds the handler without a lock: it combines against a snapshot and retries until
        /// CompareExchange confirms no other thread replaced the delegate in between.
        /// </summary>
        public void AddSelectionChanged(EventHandler handler)
        {
            EventHandler eventHandler = selectionChanged;
            while (true)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref selectionChanged, value, eventHandler2);
                if ((object)eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void RemoveSelectionChanged(EventHandler handler)
        {
            EventHandler eventHandler = selectionChanged;
            while (true)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref selectionChanged, value, eventHandler2);
                if ((object)eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run first because ApplyResources writes to the labels it
        /// creates.
        /// </summary>
        public ReaderAccessPanel(ToolTip toolTip)
        {
            InitializeComponent();
            ApplyResources(toolTip);
        }

        /// <summary>
        /// Each of the four setters stores its value and calls RebuildRows, which does nothing
        /// until the other three inputs are also present.
        /// </summary>
        public void SetOutsideReaderIds(List<int> ids)
        {
            outsideReaderIds = ids;
            RebuildRows();
        }

        /// <summary>
        /// Builds a fresh list from the current checkbox state, so it can differ from the list
        /// given to SetOutsideReaderIds.
        /// </summary>
        public List<int> GetOutsideReaderIds()
        {
            return CollectOutsideReaderIds();
        }

        public void SetEntranceReaderIds(List<int> ids)
        {
            entranceReaderIds = ids;
            RebuildRows();
        }

        public List<int> GetEntranceReaderIds()
        {
            return CollectEntranceReaderIds();
        }

        public void SetDeviceRecords(List<DeviceRecord> records)
        {
            deviceRecords = records;
            RebuildRows();
        }

        public void SetReady(bool ready)
        {
            isReady = ready;
            RebuildRows();
        }

        public bool IsEntranceAccessEnabled()
        {
            return entranceAccessEnabled;
        }

        private void SetEntranceAccessEnabled(bool enabled)
        {
            entranceAccessEnabled = enabled;
        }

        public bool IsOutsideAccessEnabled()
        {
            return outsideAccessEnabled;
        }

        private void SetOutsideAccessEnabled(bool enabled)
        {
            outsideAccessEnabled = enabled;
        }

        /// <summary>
        /// Replaces the designer texts of six labels with localized strings from the Lang
        /// resources.
        /// </summary>
        private void ApplyResources(ToolTip toolTip)
        {
            headerLabel.Text = Net2WebAttendanceMgr.Resources.Lang.pageHdrToOutsideWorld;
            outsideWorldLabel.Text = Net2WebAttendanceMgr.Resources.Lang.outsideWorld;
            toInsideLabel.Text = Net2WebAttendanceMgr.Resources.Lang.toInside;
            accessToLabel.Text = Net2WebAttendanceMgr.Resources.Lang.lblAccessTo;
            readersGroupBox.Text = Net2WebAttendanceMgr.Resources.Lang.selectControlers;
            readerNameLabel.Text = Net2WebAttendanceMgr.Resources.Lang.readerName;
        }

        /// <summary>
        /// Shows the To reader on the first line and the From reader one rowHeight below. The side
        /// of each line is fixed here rather than derived from the record.
        /// </summary>
        private void AddTwoReaderRows(int top, int width, DeviceRecord record)
        {
            string toReaderName = record.ToReaderName;
            AddReaderRow(top, width, record, toReaderName, isToSide: true, sideFixed: true);
            top += rowHeight;
            toReaderName = record.FromReaderName;
            AddReaderRow(top, width, record, toReaderName, isToSide: false, sideFixed: true);
        }

        private void AddSingleReaderRow(int top, int width, DeviceRecord record)
        {
            // Names the line after the From reader when the From direction gives access and
            // BitFlags.A on its flag is false; otherwise the To reader. AddReaderRow picks the
            // side separately, from the To direction.
            string value = record.FromDirectionGivesAccess && !BitFlags.A(record.FromDirectionFlag, 1) ? record.FromReaderName : record.ToReaderName;
            AddReaderRow(top, width, record, value, isToSide: false, sideFixed: false);
        }

        /// <summary>
        /// Creates one line: an entrance checkbox, an outside checkbox and a name label. It also
        /// adds two ReaderRow entries that share both boxes, with each box's Tag pointing at its
        /// own entry.
        /// </summary>
        private void AddReaderRow(int top, int width, DeviceRecord record, string readerName, bool isToSide, bool sideFixed)
        {
            ReaderRow row = new ReaderRow
            {
                DeviceRecord = record
            };
            readerRows.Add(row);
            CheckBox checkBox = new CheckBox();
            checkBox.Text = ResourceStrings.Text7();
            if (!sideFixed)
            {
                // When the side is not fixed, the line is the To side only if the To direction
                // gives access and BitFlags.A on the To flag is false.
                isToSide = (record.ToDirectionGivesAccess && !BitFlags.A(record.ToDirectionFlag, 1));
            }
            if (isToSide)
            {
                checkBox.Enabled = CanSelectToEntrance(record);
                row.IsToSide = true;
            }
            else
            {
                checkBox.Enabled = CanSelectFromEntrance(record);
                row.IsToSide = false;
            }
            checkBox.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            checkBox.CheckedChanged += CheckBox_CheckedChanged;
            checkBox.Tag = row;
            // The offsets are measured from the panel width, so at the designer width of 528 the
            // boxes land at x 350 and 499, under the sample checkboxes and column headers.
            checkBox.Location = new Point(width - 178, top + 3);
            rowsPanel.Controls.Add(checkBox);
            row.EntranceCheckBox = checkBox;
            ReaderRow row2 = new ReaderRow
            {
                DeviceRecord = record,
                EntranceCheckBox = checkBox
            };
            readerRows.Add(row2);
            CheckBox checkBox2 = new CheckBox();
            checkBox2.Text = ResourceStrings.Text7();
            if (isToSide)
            {
                checkBox2.Enabled = CanSelectToOutside(record);
                row2.IsToSide = true;
            }
            else
            {
                checkBox2.Enabled = CanSelectFromOutside(record);
                row2.IsToSide = false;
            }
            checkBox2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            checkBox2.CheckedChanged += CheckBox_CheckedChanged;
            checkBox2.Tag = row2;
            checkBox2.Location = new Point(width - 29, top + 3);
            row2.OutsideCheckBox = checkBox2;
            row.OutsideCheckBox = checkBox2;
            rowsPanel.Controls.Add(checkBox2);
            Label label = new Label();
            label.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label.Text = readerName;
            label.AutoSize = false;
            // At the designer width of 528 this yields 327, the width of the sample reader label,
            // and it shrinks or grows with the panel.
            int labelWidth = width - 528 + 327;
            label.Size = new Size(labelWidth, 19);
            label.Location = new Point(17, top);
            rowsPanel.Controls.Add(label);
        }

        /// <summary>
        /// Returns early until device records, both ID lists and the ready flag are all set.
        /// Callers may therefore supply them in any order; the last one triggers the first build.
        /// </summary>
        private void RebuildRows()
        {
            if (deviceRecords == (null) || outsideReaderIds == (null) || entranceReaderIds == (null) || !isReady)
            {
                return;
            }
            SetEntranceAccessEnabled(false);
            SetOutsideAccessEnabled(false);
            if (readerRows == (null))
            {
                readerRows = new List<ReaderRow>();
            }
            else
            {
                readerRows.Clear();
            }
            ControlLayout.A(rowsPanel);
            ControlLayout.B(scrollPanel);
            int width = rowsPanel.Width;
            rowHeight = 30;
            // Y position of the next line, starting 5 pixels down. Example: a two-reader device
            // then a single-reader one puts lines at 5, 35 and 65, and num ends at 95, which
            // becomes the panel height.
            int num = 5;
            rowCount = 0;
            rowsPanel.Height = rowHeight;
            foreach (DeviceRecord item in deviceRecords)
            {
                if (!IsRelevantDevice(item))
                {
                    continue;
                }
                // The two access flags are set from every relevant device, including ones whose
                // checkboxes end up disabled.
                if ((item.FromDirectionIsEntrance && !BitFlags.A(item.FromDirectionFlag, 1)) || (item.ToDirectionIsEntrance && !BitFlags.A(item.ToDirectionFlag, 1)))
                {
                    SetOutsideAccessEnabled(true);
                }
                if ((item.FromOutsideWorld && item.FromDirectionGivesAccess && !BitFlags.A(item.FromDirectionFlag, 1)) || (item.ToOutsideWorld && item.ToDirectionGivesAccess && !BitFlags.A(item.ToDirectionFlag, 1)))
                {
                    SetEntranceAccessEnabled(true);
                }
                // Two lines are used only when the device has two access readers and BitFlags.A is
                // false for both direction flags; CheckBox_CheckedChanged repeats this same test
                // to choose its pairing logic.
                if (item.HasTwoAccessReaders && !BitFlags.A(item.ToDirectionFlag, 1) && !BitFlags.A(item.FromDirectionFlag, 1))
                {
                    AddTwoReaderRows(num, width, item);
                    num += 2 * rowHeight;
                }
                else
                {
                    AddSingleReaderRow(num, width, item);
                    num += rowHeight;
                }
                rowCount++;
            }
            // With no relevant device, a large placeholder label is added instead and the panel
            // gets a fixed height of 192.
            if (rowCount == 0)
            {
                Label label = new Label();
                label.Font = new Font(ResourceStrings.Text8(), 20.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                label.Text = Net2WebAttendanceMgr.Resources.Lang.notApplicable;
                label.Location = new Point(18, 44);
                label.Size = new Size(494, 122);
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                label.BackColor = Color.White;
                label.ForeColor = SystemColors.ControlText;
                label.AutoSize = false;
                rowsPanel.Controls.Add(label);
                rowsPanel.Height = 192;
            }
            else
            {
                rowsPanel.Height = num;
            }
            ApplySelection();
            ControlLayout.b(scrollPanel);
        }

        /// <summary>
        /// Recovers the ReaderRow from the box's Tag. It then applies the pairing rule for the
        /// device's line type and notifies subscribers, even when only a disabled state changed.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            ReaderRow row = (ReaderRow)checkBox.Tag;
            if (row.DeviceRecord.HasTwoAccessReaders && !BitFlags.A(row.DeviceRecord.FromDirectionFlag, 1) && !BitFlags.A(row.DeviceRecord.ToDirectionFlag, 1))
            {
                SyncTwoReaderRow(row, checkBox);
            }
            else
            {
                SyncSingleReaderRow(row, checkBox);
            }
            if (selectionChanged != null)
            {
                selectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the first row of the same device, by serial number, on the opposite side, or
        /// null if there is none. A single-line device has no opposite side, so this returns null
        /// for it.
        /// </summary>
        private ReaderRow FindCounterpart(ReaderRow row)
        {
            foreach (ReaderRow item in readerRows)
            {
                if (item.DeviceRecord.SerialNumber == row.DeviceRecord.SerialNumber && item.IsToSide != row.IsToSide)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// For a two-line device, ticking one box on a line disables the other box on that line if
        /// that box was selectable at all. It also copies the tick onto the opposite kind of box on
        /// the other line, so To entrance mirrors From outside and To outside mirrors From
        /// entrance. The copy raises the counterpart's own event, which writes back an equal value
        /// and so stops there.
        /// </summary>
        private void SyncTwoReaderRow(ReaderRow row, CheckBox checkBox)
        {
            ReaderRow counterpart = FindCounterpart(row);
            if (counterpart == null)
            {
                return;
            }
            if (row.IsToSide)
            {
                if (checkBox == row.EntranceCheckBox)
                {
                    bool enabled = CanSelectToOutside(row.DeviceRecord);
                    row.OutsideCheckBox.Enabled = (enabled && !checkBox.Checked);
                    counterpart.OutsideCheckBox.Checked = checkBox.Checked;
                }
                else
                {
                    bool enabled2 = CanSelectToEntrance(row.DeviceRecord);
                    row.EntranceCheckBox.Enabled = (enabled2 && !checkBox.Checked);
                    counterpart.EntranceCheckBox.Checked = checkBox.Checked;
                }
            }
            else if (checkBox == row.EntranceCheckBox)
            {
                bool enabled3 = CanSelectFromOutside(row.DeviceRecord);
                row.OutsideCheckBox.Enabled = (enabled3 && !checkBox.Checked);
                counterpart.OutsideCheckBox.Checked = checkBox.Checked;
            }
            else
            {
                bool enabled4 = CanSelectFromEntrance(row.DeviceRecord);
                row.EntranceCheckBox.Enabled = (enabled4 && !checkBox.Checked);
                counterpart.EntranceCheckBox.Checked = checkBox.Checked;
            }
        }

        /// <summary>
        /// Makes the two boxes of a single line mutually exclusive. Unticking one re-enables the
        /// other without consulting the CanSelect rules.
        /// </summary>
        private void SyncSingleReaderRow(ReaderRow row, CheckBox checkBox)
        {
            if (row.OutsideCheckBox == checkBox)
            {
                row.EntranceCheckBox.Enabled = !checkBox.Checked;
            }
            else
            {
                row.OutsideCheckBox.Enabled = !checkBox.Checked;
            }
        }

        /// <summary>
        /// Checked in order: a Lift controller on either side with BitFlags.A false on that side's
        /// flag is always shown, and a device with no controller and no outside world on both sides
        /// is never shown. A Locker or Standard side is shown only against an opposite side that is
        /// neither Locker, Standard nor Global, has BitFlags.A false, and has a controller or is
        /// the outside world. Otherwise, either direction must give access with BitFlags.A false on
        /// its flag.
        /// </summary>
        private bool IsRelevantDevice(DeviceRecord record)
        {
            if ((record.FromAreaControllerType == DeviceRecord.ControllerType.Lift && !BitFlags.A(record.FromDirectionFlag, 1)) || (record.ToAreaControllerType == DeviceRecord.ControllerType.Lift && !BitFlags.A(record.ToDirectionFlag, 1)))
            {
                return true;
            }
            if (record.FromAreaControllerType == DeviceRecord.ControllerType.None && !record.FromOutsideWorld && record.ToAreaControllerType == DeviceRecord.ControllerType.None && !record.ToOutsideWorld)
            {
                return false;
            }
            if (record.FromAreaControllerType == DeviceRecord.ControllerType.Locker || record.FromAreaControllerType == DeviceRecord.ControllerType.Standard)
            {
                return record.ToAreaControllerType != DeviceRecord.ControllerType.Locker && record.ToAreaControllerType != DeviceRecord.ControllerType.Standard && record.ToAreaControllerType != DeviceRecord.ControllerType.Global && !BitFlags.A(record.ToDirectionFlag, 1) && (record.ToAreaControllerType != DeviceRecord.ControllerType.None || record.ToOutsideWorld);
            }
            if (record.ToAreaControllerType == DeviceRecord.ControllerType.Locker || record.ToAreaControllerType == DeviceRecord.ControllerType.Standard)
            {
                return record.FromAreaControllerType != DeviceRecord.ControllerType.Locker && record.FromAreaControllerType != DeviceRecord.ControllerType.Standard && record.FromAreaControllerType != DeviceRecord.ControllerType.Global && !BitFlags.A(record.FromDirectionFlag, 1) && (record.FromAreaControllerType != DeviceRecord.ControllerType.None || record.FromOutsideWorld);
            }
            if (!(record.ToDirectionGivesAccess && !BitFlags.A(record.ToDirectionFlag, 1)))
            {
                return record.FromDirectionGivesAccess && !BitFlags.A(record.FromDirectionFlag, 1);
            }
            return true;
        }

        /// <summary>
        /// Both entries of a line share one checkbox, so each tick is seen twice; the Contains
        /// check removes the duplicate ID. Returns an empty list before any rows have been built.
        /// </summary>
        private List<int> CollectEntranceReaderIds()
        {
            List<int> list = new List<int>();
            if (readerRows != (null))
            {
                foreach (ReaderRow item in readerRows)
                {
                    if (item.EntranceCheckBox.Checked)
                    {
                        // Uses the side of the row being scanned but takes the record from the
                        // checkbox's Tag; both entries of a line carry the same record.
                        int toReaderId = item.IsToSide ? ((ReaderRow)item.EntranceCheckBox.Tag).DeviceRecord.ToReaderId : ((ReaderRow)item.EntranceCheckBox.Tag).DeviceRecord.FromReaderId;
                        if (!list.Contains(toReaderId))
                        {
                            list.Add(toReaderId);
                        }
                    }
                }
                return list;
            }
            return list;
        }

        private List<int> CollectOutsideReaderIds()
        {
            List<int> list = new List<int>();
            if (readerRows != (null))
            {
                foreach (ReaderRow item in readerRows)
                {
                    if (item.OutsideCheckBox.Checked)
                    {
                        int toReaderId = item.IsToSide ? ((ReaderRow)item.OutsideCheckBox.Tag).DeviceRecord.ToReaderId : ((ReaderRow)item.OutsideCheckBox.Tag).DeviceRecord.FromReaderId;
                        if (!list.Contains(toReaderId))
                        {
                            list.Add(toReaderId);
                        }
                    }
                }
                return list;
            }
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the static layout: header, column captions and one sample line whose checkboxes
        /// sit at x 350 and 499. AddReaderRow reproduces those positions for generated lines.
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new System.Windows.Forms.Panel();
            readersGroupBox = new System.Windows.Forms.GroupBox();
            toInsideLabel = new System.Windows.Forms.Label();
            readerNameLabel = new System.Windows.Forms.Label();
            outsideWorldLabel = new System.Windows.Forms.Label();
            scrollPanel = new System.Windows.Forms.Panel();
            rowsPanel = new System.Windows.Forms.Panel();
            sampleOutsideCheckBox = new System.Windows.Forms.CheckBox();
            notApplicableLabel = new System.Windows.Forms.Label();
            sampleEntranceCheckBox = new System.Windows.Forms.CheckBox();
            sampleReaderLabel = new System.Windows.Forms.Label();
            headerLabel = new System.Windows.Forms.Label();
            accessToLabel = new System.Windows.Forms.Label();
            mainPanel.SuspendLayout();
            readersGroupBox.SuspendLayout();
            scrollPanel.SuspendLayout();
            rowsPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
            this.mainPanel.Controls.Add(this.readersGroupBox);
            this.mainPanel.Controls.Add(this.headerLabel);
            this.mainPanel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = ResourceStrings.Text9();
            this.mainPanel.Size = new System.Drawing.Size(574, 388);
            this.mainPanel.TabIndex = 14;
            this.readersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
            this.readersGroupBox.Controls.Add(this.accessToLabel);
            this.readersGroupBox.Controls.Add(this.toInsideLabel);
            this.readersGroupBox.Controls.Add(this.readerNameLabel);
            this.readersGroupBox.Controls.Add(this.outsideWorldLabel);
            this.readersGroupBox.Controls.Add(this.scrollPanel);
            this.readersGroupBox.Location = new System.Drawing.Point(19, 50);
            this.readersGroupBox.Name = ResourceStrings.Text203();
            this.readersGroupBox.Size = new System.Drawing.Size(537, 335);
            this.readersGroupBox.TabIndex = 35;
            this.readersGroupBox.TabStop = false;
            this.readersGroupBox.Text = ResourceStrings.Text11();
            this.toInsideLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.toInsideLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toInsideLabel.Location = new System.Drawing.Point(326, 30);
            this.toInsideLabel.Name = ResourceStrings.Text204();
            this.toInsideLabel.Size = new System.Drawing.Size(67, 19);
            this.toInsideLabel.TabIndex = 7;
            this.toInsideLabel.Text = ResourceStrings.Text205();
            this.toInsideLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.readerNameLabel.AutoSize = true;
            this.readerNameLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readerNameLabel.Location = new System.Drawing.Point(20, 30);
            this.readerNameLabel.Name = ResourceStrings.Text12();
            this.readerNameLabel.Size = new System.Drawing.Size(85, 19);
            this.readerNameLabel.TabIndex = 6;
            this.readerNameLabel.Text = ResourceStrings.Text13();
            this.outsideWorldLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.outsideWorldLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outsideWorldLabel.Location = new System.Drawing.Point(442, 30);
            this.outsideWorldLabel.Name = ResourceStrings.Text206();
            this.outsideWorldLabel.Size = new System.Drawing.Size(89, 19);
            this.outsideWorldLabel.TabIndex = 5;
            this.outsideWorldLabel.Text = ResourceStrings.Text207();
            this.outsideWorldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.scrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.Controls.Add(this.rowsPanel);
            this.scrollPanel.Location = new System.Drawing.Point(3, 63);
            this.scrollPanel.Name = ResourceStrings.Text16();
            this.scrollPanel.Size = new System.Drawing.Size(531, 269);
            this.scrollPanel.TabIndex = 0;
            this.rowsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rowsPanel.Controls.Add(this.sampleOutsideCheckBox);
            this.rowsPanel.Controls.Add(this.notApplicableLabel);
            this.rowsPanel.Controls.Add(this.sampleEntranceCheckBox);
            this.rowsPanel.Controls.Add(this.sampleReaderLabel);
            this.rowsPanel.Location = new System.Drawing.Point(3, 3);
            this.rowsPanel.Name = ResourceStrings.Text17();
            this.rowsPanel.Size = new System.Drawing.Size(528, 192);
            this.rowsPanel.TabIndex = 0;
            this.sampleOutsideCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.sampleOutsideCheckBox.AutoSize = true;
            this.sampleOutsideCheckBox.Location = new System.Drawing.Point(499, 14);
            this.sampleOutsideCheckBox.Name = ResourceStrings.Text137();
            this.sampleOutsideCheckBox.Size = new System.Drawing.Size(15, 14);
            this.sampleOutsideCheckBox.TabIndex = 3;
            this.sampleOutsideCheckBox.UseVisualStyleBackColor = true;
            this.notApplicableLabel.BackColor = System.Drawing.Color.White;
            this.notApplicableLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.notApplicableLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notApplicableLabel.Location = new System.Drawing.Point(18, 44);
            this.notApplicableLabel.Name = ResourceStrings.Text107();
            this.notApplicableLabel.Size = new System.Drawing.Size(494, 122);
            this.notApplicableLabel.TabIndex = 2;
            this.notApplicableLabel.Text = ResourceStrings.Text19();
            this.sampleEntranceCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.sampleEntranceCheckBox.AutoSize = true;
            this.sampleEntranceCheckBox.Location = new System.Drawing.Point(350, 14);
            this.sampleEntranceCheckBox.Name = ResourceStrings.Text139();
            this.sampleEntranceCheckBox.Size = new System.Drawing.Size(15, 14);
            this.sampleEntranceCheckBox.TabIndex = 1;
            this.sampleEntranceCheckBox.UseVisualStyleBackColor = true;
            this.sampleReaderLabel.Location = new System.Drawing.Point(17, 11);
            this.sampleReaderLabel.Name = ResourceStrings.Text208();
            this.sampleReaderLabel.Size = new System.Drawing.Size(327, 19);
            this.sampleReaderLabel.TabIndex = 0;
            this.sampleReaderLabel.Text = ResourceStrings.Text208();
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Location = new System.Drawing.Point(12, 4);
            this.headerLabel.Name = ResourceStrings.Text20();
            this.headerLabel.Size = new System.Drawing.Size(527, 42);
            this.headerLabel.TabIndex = 32;
            this.headerLabel.Text = ResourceStrings.Text209();
            this.accessToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.accessToLabel.AutoSize = true;
            this.accessToLabel.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accessToLabel.Location = new System.Drawing.Point(176, 30);
            this.accessToLabel.Name = ResourceStrings.Text210();
            this.accessToLabel.Size = new System.Drawing.Size(144, 19);
            this.accessToLabel.TabIndex = 8;
            this.accessToLabel.Text = ResourceStrings.Text211();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Font = new System.Drawing.Font(ResourceStrings.Text8(), 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = ResourceStrings.Text212();
            this.Size = new System.Drawing.Size(574, 388);
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            readersGroupBox.ResumeLayout(false);
            readersGroupBox.PerformLayout();
            scrollPanel.ResumeLayout(false);
            rowsPanel.ResumeLayout(false);
            rowsPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// One per side of a visual line, sharing that line's checkboxes. IsToSide says whether the
        /// line's IDs come from the record's To reader or From reader.
        /// </summary>
        private class ReaderRow
        {
            public DeviceRecord DeviceRecord;

            public bool IsToSide;

            public CheckBox OutsideCheckBox;

            public CheckBox EntranceCheckBox;
        }
    }
}
