/*
 * Shows one tickable row per access reader on each listed device, so the user can mark readers to
 * ignore, and reports the ticked readers' ids back through SelectedReaderIds. Both property
 * setters call BuildReaderList, which does nothing until the device list and the selected ids have
 * both been set, so either may be set first. Ticking or unticking a row writes straight into that
 * row's DeviceRecord by updating its To or From direction flag with bit 0x01. Label clicks are
 * routed into the same checkbox handler, so every change goes through one place.
 */
using Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Net2Base.DAO;
using Net2WebAttendanceMgr.Resources;

namespace AlarmSettings
{
    public class ReaderIgnorePanel : UserControl
    {
        /// <summary>
        /// Vertical spacing per row, set to 30 each time the list is rebuilt; a two-reader device
        /// takes two of these.
        /// </summary>
        int rowHeight;
        /// <summary>
        /// Counts devices shown, not rows, so a two-reader device adds one.
        /// </summary>
        int readerCount;
        List<int> selectedReaderIds;
        List<DeviceRecord> devices;
        List<ReaderRow> readerRows;

        private IContainer components;
        private Panel pnlMain;
        private GroupBox gbxSelectReadersToIgnore;
        private Label lblReaderName;
        private Label lblIgnoreAcu;
        private Panel pnlReadersListPanel;
        private Panel pnlReadersList;
        private Label lblNoReaders;
        private Label lblTitleAcusToIgnore;

        public List<int> SelectedReaderIds
        {
            // Reads the rows made by BuildReaderList, so both setters must have run before this is
            // read.
            get { return GetCheckedReaderIds(); }
            set { selectedReaderIds = value; BuildReaderList(); }
        }

        public List<DeviceRecord> Devices
        {
            set { devices = value; BuildReaderList(); }
        }

        public ReaderIgnorePanel(ToolTip toolTip)
        {
            InitializeComponent();
            ApplyLanguage(toolTip);
        }

        void ApplyLanguage(ToolTip toolTip)
        {
            lblTitleAcusToIgnore.Text = Lang.pageHdrAcusToIgnore;
            lblIgnoreAcu.Text = Lang.lblIgnoreAcu;
            gbxSelectReadersToIgnore.Text = Lang.gbxSelectReadersToIgnore;
            lblReaderName.Text = Lang.readerName;
        }

        private void AddReaderRow(int top, int width, DeviceRecord device, string readerName, bool useToDirection, bool directionGiven)
        {
            ReaderRow row = new ReaderRow() { device = device };
            readerRows.Add(row);
            CheckBox checkBox = new CheckBox();
            checkBox.Text = ResourceStrings.Text7();
            // When the caller fixes no direction, the device's ToDirectionGivesAccess decides
            // which reader id and flag this row stands for.
            if (!directionGiven) { useToDirection = device.ToDirectionGivesAccess; }
            row.useToDirection = useToDirection;
            checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            checkBox.Tag = row;
            // The checkbox sits 29 px in from the right edge and the label starts at x 17. The
            // label is width minus 58 wide, so for a 528 px list it is 470 px wide.
            checkBox.Location = new Point(width - 29, top + 3);
            checkBox.CheckedChanged += new EventHandler(this.OnReaderControlChanged);
            pnlReadersList.Controls.Add(checkBox);
            row.checkBox = checkBox;
            Label label = new Label();
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.Text = readerName;
            label.AutoSize = false;
            int labelWidth = width - 528 + 470;
            label.Size = new Size(labelWidth, 19);
            label.Location = new Point(17, top);
            label.Click += new EventHandler(this.OnReaderControlChanged);
            label.Tag = row;
            row.label = label;
            pnlReadersList.Controls.Add(label);
        }

        private void OnReaderControlChanged(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            ReaderRow row = (ReaderRow)control.Tag;
            // Exact type checks are used, so only a plain Label or CheckBox is handled. A label
            // click flips the checkbox, which raises this handler again with the checkbox as
            // sender.
            if (sender.GetType() == typeof(Label)) { row.checkBox.Checked = !row.checkBox.Checked; return; }
            if (sender.GetType() == typeof(CheckBox))
            {
                // A ticked reader's name is greyed out to show it is ignored; it stays enabled, so a
                // click on it can untick the reader again.
                row.label.ForeColor = row.checkBox.Checked ? SystemColors.GrayText : SystemColors.ControlText;
                if (row.useToDirection)
                {
                    // The checked state chooses between B.BitFlags.a and B.BitFlags.B on bit 0x01.
                    // The result is stored on the shared device record, not on the row.
                    row.device.ToDirectionFlag = row.checkBox.Checked ? B.BitFlags.a(row.device.ToDirectionFlag, 0x01) : B.BitFlags.B(row.device.ToDirectionFlag, 0x01);
                }
                else
                {
                    row.device.FromDirectionFlag = row.checkBox.Checked ? B.BitFlags.a(row.device.FromDirectionFlag, 0x01) : B.BitFlags.B(row.device.FromDirectionFlag, 0x01);
                }
            }
        }

        private void AddTwoReaderRows(int top, int width, DeviceRecord device)
        {
            string readerName = device.ToReaderName;
            AddReaderRow(top, width, device, readerName, true, true);
            top = top + rowHeight;
            readerName = device.FromReaderName;
            AddReaderRow(top, width, device, readerName, false, true);
        }

        private void AddSingleReaderRow(int top, int width, DeviceRecord device)
        {
            // The shown name follows FromDirectionGivesAccess, while AddReaderRow takes the
            // direction from ToDirectionGivesAccess.
            string readerName = device.FromDirectionGivesAccess ? device.FromReaderName : device.ToReaderName;
            AddReaderRow(top, width, device, readerName, false, false);
        }

        private void BuildReaderList()
        {
            if (devices == null || selectedReaderIds == null) { return; }
            // Rows are reused across rebuilds by clearing the list, since both setters can trigger
            // a rebuild.
            if (readerRows == null) { readerRows = new List<ReaderRow>(); } else { readerRows.Clear(); }
            B.ControlLayout.A((Control)pnlReadersList);
            B.ControlLayout.B((Control)pnlReadersListPanel);
            int width = pnlReadersList.Width;
            rowHeight = 30;
            int top = 5;
            readerCount = 0;
            pnlReadersList.Height = rowHeight;
            // Rows start at y 5 and step by 30. For a two-reader device then a single-reader one,
            // the rows sit at 5, 35 and 65, and the final top of 95 becomes the list height.
            foreach (DeviceRecord device in devices)
            {
                if (IsUnsupportedDevice(device)) { continue; }
                if (device.HasTwoAccessReaders)
                {
                    AddTwoReaderRows(top, width, device);
                    top = top + (2 * rowHeight);
                }
                else
                {
                    AddSingleReaderRow(top, width, device);
                    top = top + rowHeight;
                }
                readerCount++;
            }
            // When no device is listed, a large notice label is added and the list is given a
            // fixed 192 px height.
            if (readerCount == 0)
            {
                Label label = new Label();
                label.Font = new Font(ResourceStrings.Text8(), 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                label.Text = Lang.noACUsToIgnoreFound;
                label.Location = new Point(18, 44);
                label.Size = new Size(494, 122);
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                label.BackColor = Color.White;
                label.ForeColor = SystemColors.ControlText;
                label.AutoSize = false;
                pnlReadersList.Controls.Add(label);
                pnlReadersList.Height = 192;
            }
            else { pnlReadersList.Height = top; }
            // This must follow row creation. Ticking a row here raises CheckedChanged, so
            // rebuilding also greys labels and writes the device flags for preselected readers.
            CheckSelectedReaders();
            B.ControlLayout.b((Control)pnlReadersListPanel);
        }

        private bool IsUnsupportedDevice(DeviceRecord device)
        {
            // A device is skipped when both ends are AREACONTROLLERT3, SALTO or SALTOT3, unless
            // both ends are SALTOT3. For example, From SALTO with To SALTOT3 is skipped, while
            // SALTOT3 at both ends is listed.
            if (device.FromAreaControllerType == DeviceRecord.ControllerType.AREACONTROLLERT3 ||
                  device.FromAreaControllerType == DeviceRecord.ControllerType.SALTO)
            {
                return (device.ToAreaControllerType == DeviceRecord.ControllerType.AREACONTROLLERT3 ||
                        device.ToAreaControllerType == DeviceRecord.ControllerType.SALTO ||
                        device.ToAreaControllerType == DeviceRecord.ControllerType.SALTOT3);
            }
            else
            {
                return ((device.ToAreaControllerType == DeviceRecord.ControllerType.AREACONTROLLERT3 ||
                         device.ToAreaControllerType == DeviceRecord.ControllerType.SALTO) &&
                        (device.FromAreaControllerType == DeviceRecord.ControllerType.AREACONTROLLERT3 ||
                         device.FromAreaControllerType == DeviceRecord.ControllerType.SALTO ||
                         device.FromAreaControllerType == DeviceRecord.ControllerType.SALTOT3));
            }
        }

        private void CheckSelectedReaders()
        {
            foreach (int readerId in selectedReaderIds)
            {
                foreach (ReaderRow readerCkbAndInfo in readerRows)
                {
                    // The id is matched against the reader this row stands for, To or From. The
                    // break ticks only the first matching row for each id.
                    if (readerCkbAndInfo.useToDirection && readerCkbAndInfo.device.ToReaderId == readerId ||
                          !readerCkbAndInfo.useToDirection && readerCkbAndInfo.device.FromReaderId == readerId)
                    {
                        readerCkbAndInfo.checkBox.Checked = true;
                        break;
                    }
                }
            }
        }

        private List<int> GetCheckedReaderIds()
        {
            List<int> readerIds = new List<int>();
            foreach (ReaderRow readerCkbAndInfo in readerRows)
            {
                if (readerCkbAndInfo.checkBox.Checked)
                {
                    // Ids are returned in row order, which follows the device list order.
                    int readerId = readerCkbAndInfo.useToDirection ? readerCkbAndInfo.device.ToReaderId : readerCkbAndInfo.device.FromReaderId;
                    readerIds.Add(readerId);
                }
            }
            return readerIds;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The scrolling outer panel holds the inner list panel, whose
        /// height BuildReaderList sets so that scrolling covers every row. ApplyLanguage later
        /// replaces the title, header and group texts but not lblNoReaders.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            gbxSelectReadersToIgnore = new GroupBox();
            lblReaderName = new Label();
            lblIgnoreAcu = new Label();
            pnlReadersListPanel = new Panel();
            pnlReadersList = new Panel();
            lblNoReaders = new Label();
            lblTitleAcusToIgnore = new Label();
            pnlMain.SuspendLayout();
            gbxSelectReadersToIgnore.SuspendLayout();
            pnlReadersListPanel.SuspendLayout();
            pnlReadersList.SuspendLayout();
            this.SuspendLayout();
            // pnlMain
            pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlMain.Controls.Add(gbxSelectReadersToIgnore);
            pnlMain.Controls.Add(lblTitleAcusToIgnore);
            pnlMain.Font = new Font(ResourceStrings.Text8(), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = ResourceStrings.Text9();
            pnlMain.Size = new Size(574, 388);
            pnlMain.TabIndex = 15;
            // gbxSelectReadersToIgnore
            gbxSelectReadersToIgnore.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbxSelectReadersToIgnore.Controls.Add(lblReaderName);
            gbxSelectReadersToIgnore.Controls.Add(lblIgnoreAcu);
            gbxSelectReadersToIgnore.Controls.Add(pnlReadersListPanel);
            gbxSelectReadersToIgnore.Location = new Point(19, 50);
            gbxSelectReadersToIgnore.Name = ResourceStrings.Text10();
            gbxSelectReadersToIgnore.Size = new Size(537, 335);
            gbxSelectReadersToIgnore.TabIndex = 35;
            gbxSelectReadersToIgnore.TabStop = false;
            gbxSelectReadersToIgnore.Text = ResourceStrings.Text11();
            // lblReaderName
            lblReaderName.AutoSize = true;
            lblReaderName.Font = new Font(ResourceStrings.Text8(), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblReaderName.Location = new Point(20, 30);
            lblReaderName.Name = ResourceStrings.Text12();
            lblReaderName.Size = new Size(85, 19);
            lblReaderName.TabIndex = 6;
            lblReaderName.Text = ResourceStrings.Text13();
            // lblIgnoreAcu
            lblIgnoreAcu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblIgnoreAcu.Font = new Font(ResourceStrings.Text8(), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblIgnoreAcu.Location = new Point(297, 16);
            lblIgnoreAcu.Name = ResourceStrings.Text14();
            lblIgnoreAcu.Size = new Size(237, 47);
            lblIgnoreAcu.TabIndex = 5;
            lblIgnoreAcu.Text = ResourceStrings.Text15();
            lblIgnoreAcu.TextAlign = ContentAlignment.MiddleRight;
            // pnlReadersListPanel
            pnlReadersListPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlReadersListPanel.AutoScroll = true;
            pnlReadersListPanel.Controls.Add(pnlReadersList);
            pnlReadersListPanel.Location = new Point(3, 63);
            pnlReadersListPanel.Name = ResourceStrings.Text16();
            pnlReadersListPanel.Size = new Size(531, 269);
            pnlReadersListPanel.TabIndex = 0;
            // pnlReadersList
            pnlReadersList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlReadersList.Controls.Add(lblNoReaders);
            pnlReadersList.Location = new Point(3, 3);
            pnlReadersList.Name = ResourceStrings.Text17();
            pnlReadersList.Size = new Size(528, 192);
            pnlReadersList.TabIndex = 0;
            // lblNoReaders
            lblNoReaders.BackColor = Color.White;
            lblNoReaders.Font = new Font(ResourceStrings.Text8(), 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblNoReaders.ForeColor = SystemColors.ControlText;
            lblNoReaders.Location = new Point(16, 12);
            lblNoReaders.Name = ResourceStrings.Text18();
            lblNoReaders.Size = new Size(494, 122);
            lblNoReaders.TabIndex = 2;
            lblNoReaders.Text = ResourceStrings.Text19();
            // lblTitleAcusToIgnore
            lblTitleAcusToIgnore.AutoSize = true;
            lblTitleAcusToIgnore.Font = new Font(ResourceStrings.Text8(), 26.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblTitleAcusToIgnore.Location = new Point(12, 4);
            lblTitleAcusToIgnore.Name = ResourceStrings.Text20();
            lblTitleAcusToIgnore.Size = new Size(228, 42);
            lblTitleAcusToIgnore.TabIndex = 32;
            lblTitleAcusToIgnore.Text = ResourceStrings.Text21();
            // ReaderIgnorePanel
            this.AutoScaleDimensions = new SizeF(8F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(pnlMain);
            this.Font = new Font(ResourceStrings.Text8(), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4);
            this.Name = ResourceStrings.Text22();
            this.Size = new Size(574, 388);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            gbxSelectReadersToIgnore.ResumeLayout(false);
            gbxSelectReadersToIgnore.PerformLayout();
            pnlReadersListPanel.ResumeLayout(false);
            pnlReadersList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // Holds information about readers selected by the user to be ignored
        // A label is generated and displayed with the corespondig reader name.
        private class ReaderRow
        {	// Device record that the reader belongs to
            /// <summary>
            /// A two-reader device is shared by both of its rows, so each row's flag change lands
            /// in the same record.
            /// </summary>
            public DeviceRecord device;
            // Indicates wheather the reader to be ignored is the Origin(false) or The Destination(True)
            public bool useToDirection;
            // Checkbox next to the reader which is considered selected when checked
            public CheckBox checkBox;
            // Label with the reader name
            public Label label;
        }
    }
}
