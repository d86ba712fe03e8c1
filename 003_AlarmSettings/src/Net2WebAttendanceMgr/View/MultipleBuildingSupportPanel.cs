/*
 * Builds and runs a Windows Forms panel for grouping access controllers into buildings. Each
 * building has a group box with a name text box and a foldable list of controller rows, and each
 * row has an add check box plus read-only exit and entrance boxes. The caller enables support,
 * then calls AddNewBuildingInfo for each building index. Layout is computed by hand: pnlContent is
 * resized and later group boxes are moved whenever rows, buildings or folds change. m_lstBldCtrls
 * is the shared state that every layout, locking and query method walks, and the owner hears of
 * user actions only through handlers registered with the Subscribe methods.
 */
namespace Net2WebAttendanceMgr.View
{
    using Net2Base.Generic;
    using Net2Base.DAO;
    using Net2WebAttendanceMgr.DAOs;
    using Net2WebAttendanceMgr.Resources;
    using B;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using AlarmSettings;
    
    public class MultipleBuildingSupportPanel : UserControl
    {
        /// <summary>
        /// Height of each controller name label created in AddDeviceControls.
        /// </summary>
        private const int LBL_HEIGHT = 19;
        
        private const int LBL_INIT_TOP = 24;
        
        private const int LBL_DOOR_NAMES_LEFT = 4;
        
        private const int LBL_DOOR_NAMES_TOP = 24;
        
        private const int LBL_DOOR_NAME_LEFT = 47;
        
        private const int LBL_DOOR_NAME_TOP = 2;
        
        private const int LBL_DOOR_NAME_WIDTH = 200;
        
        private const int LBL_DOOR_NAME_HEIGHT = 35;
        
        private const int CBX_HEIGHT = 14;
        
        private const int CBX_WIDTH = 15;
        
        private const int CBX_INIT_TOP = 26;
        
        /// <summary>
        /// Vertical step per controller row; every accepted record grows the devices box, fold
        /// panel, building box and pnlContent by this amount.
        /// </summary>
        private const int ROW_HEIGHT = 30;
        
        private const int GBX_BOTTOM_MARGIN = 4;
        
        /// <summary>
        /// Height of a building box with its fold closed or no rows; FoldPage shrinks a box back to
        /// this, and InitializeComponent gives the first box the same 124.
        /// </summary>
        private const int GBX_BLD_INIT_HEIGHT = 124;
        
        private const int GBX_BLD_LEFT = 2;
        
        /// <summary>
        /// Left edge of a name text box; CreateBuildingGroupBox makes it the box width minus this
        /// and 6 wide, e.g. 527 - 176 - 6 = 345, the width of the first text box.
        /// </summary>
        private const int TB_LEFT = 176;
        
        private const int TB_TOP = 24;
        
        private const int TB_RIGHT_MARGIN = 6;
        
        private const int TB_HEIGHT = 27;
        
        private const int GBX_DEV_INIT_HEIGHT = 65;
        
        private const int GBX_DEV_LEFT = 2;
        
        private const int GBX_DEV_TOP = 57;
        
        /// <summary>
        /// The add, exit and entrance header lefts are offsets from the fold panel's right edge:
        /// width minus 213, 143 and 73. On a width of 523 that gives 310, 380 and 450, the header
        /// positions set in InitializeComponent.
        /// </summary>
        private const int LBL_EXIT_WIDTH = 70;
        
        private const int LBL_EXIT_HEIGHT = 35;
        
        private const int LBL_EXIT_INITIAL_LEFT = 143;
        
        private const int LBL_EXIT_TOP = 2;
        
        private const int LBL_ENTRANCE_WIDTH = 70;
        
        private const int LBL_ENTRANCE_HEIGHT = 35;
        
        private const int LBL_ENTRANCE_INITIAL_LEFT = 73;
        
        private const int LBL_ENTRANCE_TOP = 2;
        
        private const int LBL_ADD_WIDTH = 70;
        
        private const int LBL_ADD_HEIGHT = 35;
        
        private const int LBL_ADD_TOP = 2;
        
        private const int LBL_ADD_INITIAL_LEFT = 213;
        
        /// <summary>
        /// Height of a fold panel holding only its header row; also how far above pnlContent's
        /// bottom the add and remove buttons are placed.
        /// </summary>
        private const int PANEL_FOLD_INIT_HEIGHT = 42;
        
        private const int PANEL_FOLD_TOP = 19;
        
        /// <summary>
        /// One entry per building shown, in display order; the list index is the building index
        /// used by AddNewBuildingInfo, SetBuildingACUs and the dictionaries returned by the Get
        /// methods.
        /// </summary>
        private List<BuildingControllers> m_lstBldCtrls;
        
        /// <summary>
        /// Tooltip supplied by the owner, reused for every control created at run time.
        /// </summary>
        private ToolTip m_tooltip;
        
        /// <summary>
        /// Overwritten by every AddNewBuildingInfo call and read by CreateFoldPanel,
        /// IsValidController and AddDeviceControls. It switches header texts and the rule for which
        /// records get rows.
        /// </summary>
        private bool m_clockModus;
        
        /// <summary>
        /// Raised after any add-box, building-name or support-toggle change; handlers are added and
        /// removed only through the Subscribe and Unsubscribe pairs below.
        /// </summary>
        private EventHandler OnSelectionChanged;
        
        private EventHandler OnAddBuildingClicked;
        
        private EventHandler OnRemoveBuildingClicked;
        
        private EventHandler OnNeedHelpClicked;
        
        private IContainer components;
        
        private Panel pnlMain;
        
        private CheckBox cbxAddSupportMB;
        
        private Label lblHdr;
        
        private Panel pnlScroll;
        
        private Panel pnlContent;
        
        private GroupBox gbxBuilding1;
        
        private TextBox tbBuildingName1;
        
        private Label lblBuildingName1;
        
        private GroupBox gbxDevices1;
        
        private Button btnAddBuilding;
        
        private Button btnRemoveBuilding;
        
        private PictureBox pbxConfused;
        
        private Panel pnlFold1;
        
        private Label label4;
        
        private Label label3;
        
        private Label label2;
        
        private Button button1;
        
        private Label label1;
        
        /// <summary>
        /// Reader ids that mark a row as exit outside clock mode; AddDeviceControls calls Contains
        /// on it, so it must be set before rows are added in that mode.
        /// </summary>
        public List<int> ExitReaderIds { private get; set; }
        
        /// <summary>
        /// Reader ids that mark a row as entrance outside clock mode; the same precondition as
        /// ExitReaderIds holds.
        /// </summary>
        public List<int> EntranceReaderIds { private get; set; }
        
        /// <summary>
        /// Write-only switch for the add button; no building count is checked here.
        /// </summary>
        public bool AddMoreBuildingsAllowed
        {
            set
            {
                btnAddBuilding.Enabled = value;
            }
        }
        
        public bool SupportMoreBuildingsSelected
        {
            get
            {
                return cbxAddSupportMB.Checked;
            }
            set
            {
                cbxAddSupportMB.Checked = value;
            }
        }
        
        /// <summary>
        /// Disallowing also unchecks the box if it was checked, which runs its CheckedChanged
        /// handler and disables pnlContent. Allowing never checks it, because the assignment only
        /// runs while Checked is already true.
        /// </summary>
        public bool SupportMoreBuildingsAllowed
        {
            set
            {
                if (cbxAddSupportMB.Checked)
                {
                    cbxAddSupportMB.Checked = value;
                }
                cbxAddSupportMB.Enabled = value;
            }
        }
        
        /// <summary>
        /// Counts entries in m_lstBldCtrls, which starts at one because the constructor registers
        /// the first building.
        /// </summary>
        public int NumBuildings
        {
            get
            {
                return m_lstBldCtrls.Count;
            }
        }

        /// <summary>
        /// Adds a handler with a compare-and-swap retry. The combined delegate is stored only if
        /// the field still holds the delegate it was built from; otherwise the loop rebuilds from
        /// the newer value, so concurrent subscriptions are not lost.
        /// </summary>
        public void SubscribeSelectionChanged(EventHandler value)
        {
            EventHandler current = OnSelectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnSelectionChanged, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// Same retry loop using Delegate.Remove; removing a handler that was never added leaves
        /// the invocation list unchanged.
        /// </summary>
        public void UnsubscribeSelectionChanged(EventHandler value)
        {
            EventHandler current = OnSelectionChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnSelectionChanged, remaining, previous);
            }
            while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Compare-and-swap registration for the add-building notification raised by
        /// HandleAddBuilding.
        /// </summary>
        public void SubscribeAddBuildingClicked(EventHandler value)
        {
            EventHandler current = OnAddBuildingClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnAddBuildingClicked, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void UnsubscribeAddBuildingClicked(EventHandler value)
        {
            EventHandler current = OnAddBuildingClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnAddBuildingClicked, remaining, previous);
            }
            while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Compare-and-swap registration for the remove-building notification raised by
        /// HandleRemoveBuilding.
        /// </summary>
        public void SubscribeRemoveBuildingClicked(EventHandler value)
        {
            EventHandler current = OnRemoveBuildingClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnRemoveBuildingClicked, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void UnsubscribeRemoveBuildingClicked(EventHandler value)
        {
            EventHandler current = OnRemoveBuildingClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnRemoveBuildingClicked, remaining, previous);
            }
            while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Compare-and-swap registration for the help notification raised when the help picture is
        /// clicked.
        /// </summary>
        public void SubscribeNeedHelpClicked(EventHandler value)
        {
            EventHandler current = OnNeedHelpClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnNeedHelpClicked, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void UnsubscribeNeedHelpClicked(EventHandler value)
        {
            EventHandler current = OnNeedHelpClicked;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnNeedHelpClicked, remaining, previous);
            }
            while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Shows or hides the help picture, which starts hidden.
        /// </summary>
        public bool HelpAvailable
        {
            set
            {
                pbxConfused.Visible = value;
            }
        }
        
        /// <summary>
        /// The first building, built in InitializeComponent, becomes entry 0 before texts are
        /// localised. Its fold panel and fold button stay unset until AddNewBuildingInfo runs for
        /// index 0, and AddDeviceControls reads building 0's fold panel, so index 0 must be filled
        /// first.
        /// </summary>
        public MultipleBuildingSupportPanel(ToolTip tooltip)
        {
            this.InitializeComponent();
            this.m_tooltip = tooltip;
            this.m_lstBldCtrls = new List<BuildingControllers>();
            this.m_lstBldCtrls.Add(new BuildingControllers(this.gbxBuilding1, this.gbxDevices1, this.tbBuildingName1));
            this.HandleLanguage(tooltip);
        }
        
        /// <summary>
        /// Drops the last building and needs at least one entry. pnlContent shrinks by the box
        /// height plus the 4-pixel gap added with it, e.g. a box of 184 removes 188. The remove
        /// button stays enabled only while two or more buildings remain.
        /// </summary>
        public void RemoveLastBuildingInfo()
        {
            BuildingControllers lastBuilding = this.m_lstBldCtrls[(this.m_lstBldCtrls.Count - 1)];
            int removedHeight = (lastBuilding.gbxBuilding.Height + 4);
            // ControlLayout.A receives the box while it is still a child of pnlContent;
            // ReInitBuildingInfo keeps the same order.
            ControlLayout.A(lastBuilding.gbxBuilding);
            this.pnlContent.Controls.Remove(lastBuilding.gbxBuilding);
            this.pnlContent.Height -= removedHeight;
            this.m_lstBldCtrls.Remove(lastBuilding);
            this.btnRemoveBuilding.Enabled = (this.m_lstBldCtrls.Count > 1);
        }
        
        /// <summary>
        /// Returns to the state built in InitializeComponent. Building 0 keeps its boxes but loses
        /// every child of its devices box, fold panel included, and gets its initial sizes back, so
        /// AddNewBuildingInfo for index 0 must follow to build a new fold panel. pnlContent becomes
        /// 3 + 124 + 52 = 179.
        /// </summary>
        public void ReInitBuildingInfo()
        {
            this.StartPreparePanel();
            this.gbxDevices1.Controls.Clear();
            this.gbxDevices1.Height = GBX_DEV_INIT_HEIGHT;
            this.gbxBuilding1.Height = GBX_BLD_INIT_HEIGHT;
            this.gbxBuilding1.Top = 5;
            this.pnlContent.Height = (3 + GBX_BLD_INIT_HEIGHT + 52);
            this.m_lstBldCtrls[0].lstDeviceCtrls.Clear();
            // Always removes index 1, so the extras go from the front until only building 0 is
            // left.
            while ((this.m_lstBldCtrls.Count > 1))
            {
                ControlLayout.A(this.m_lstBldCtrls[1].gbxBuilding);
                this.pnlContent.Controls.Remove(this.m_lstBldCtrls[1].gbxBuilding);
                this.m_lstBldCtrls.RemoveAt(1);
            }
            this.FinishPreparePanel();
        }
        
        /// <summary>
        /// Paired with FinishPreparePanel around every multi-step layout change in this class; both
        /// act on the scroll panel.
        /// </summary>
        public void StartPreparePanel()
        {
            ControlLayout.B(this.pnlScroll);
        }
        
        /// <summary>
        /// Closes the bracket opened by StartPreparePanel on the same scroll panel.
        /// </summary>
        public void FinishPreparePanel()
        {
            ControlLayout.b(this.pnlScroll);
        }
        
        /// <summary>
        /// Fills building buildingIdx with rows for lstDevRec. An index already in the list reuses
        /// its boxes and gets a new fold panel and button inside its devices box. Any index at or
        /// past Count appends a new building at the end of the list, under the current last one.
        /// </summary>
        public void AddNewBuildingInfo(int buildingIdx, string buildingName, bool showClockModus, List<DeviceRecord> lstDevRec)
        {
            GroupBox gbxBuilding = null;
            TextBox tbName = null;
            GroupBox gbxDevices = null;
            Panel pnlFold = null;
            BuildingControllers buildingCtrls = null;
            this.m_clockModus = showClockModus;
            this.StartPreparePanel();
            int addedHeight = 0;
            if (buildingIdx < this.m_lstBldCtrls.Count)
            {
                buildingCtrls = this.m_lstBldCtrls[buildingIdx];
                gbxBuilding = buildingCtrls.gbxBuilding;
                tbName = buildingCtrls.tbBuildingName;
                gbxDevices = buildingCtrls.gbxDevices;
                Button btnFold;
                pnlFold = this.CreateFoldPanel(gbxDevices, out btnFold);
                buildingCtrls.pnlFold = pnlFold;
                buildingCtrls.btnOpenFold = btnFold;
            }
            else
            {
                // The top is read before anything is created, from the current last building;
                // pnlContent then grows by the initial box height plus a 4-pixel gap.
                int nextTop = this.GetNextGbxTop();
                gbxDevices = this.CreateDeviceGroupBox(buildingIdx);
                Button btnFold;
                pnlFold = this.CreateFoldPanel(gbxDevices, out btnFold);
                tbName = new TextBox();
                // The Leave handler retitles the boxes from the typed name; the first text box
                // gets the same handler in InitializeComponent.
                tbName.Leave += new EventHandler(this.HandleTextboxLeave);
                gbxBuilding = this.CreateBuildingGroupBox(tbName, gbxDevices, buildingIdx);
                gbxBuilding.Location = new System.Drawing.Point(GBX_BLD_LEFT, nextTop);
                this.pnlContent.Height += (GBX_BLD_INIT_HEIGHT + 4);
                this.pnlContent.Controls.Add(gbxBuilding);
                buildingCtrls = new BuildingControllers(gbxBuilding, gbxDevices, tbName);
                buildingCtrls.pnlFold = pnlFold;
                buildingCtrls.btnOpenFold = btnFold;
                this.m_lstBldCtrls.Add(buildingCtrls);
            }
            tbName.Text = buildingName;
            // A blank name falls back to the numbered resource texts using buildingIdx + 1, so
            // index 0 reads as building 1.
            gbxBuilding.Text = (string.IsNullOrWhiteSpace(buildingName) ? string.Format(Lang.buildingNum, (object)(buildingIdx + 1)) : buildingName);
            gbxDevices.Text = (string.IsNullOrWhiteSpace(buildingName) ? string.Format(Lang.gbxBuilding, (object)(buildingIdx + 1)) : string.Format(Lang.gbxBuilding, (object)buildingName));
            // AddDeviceControls has already grown the devices box and fold panel. The same height
            // goes onto the building box and pnlContent, and every later building moves down by
            // it, e.g. 3 accepted records add 90.
            addedHeight = this.AddDeviceControls(buildingCtrls, lstDevRec);
            gbxBuilding.Height += addedHeight;
            this.pnlContent.Height += addedHeight;
            for (int idx = (buildingIdx + 1); (idx < this.m_lstBldCtrls.Count); idx++)
            {
                this.m_lstBldCtrls[idx].gbxBuilding.Top += addedHeight;
            }
            // Past 32000 pixels of content, the first building whose fold is open is folded. The
            // break limits this to one building per call.
            if ((this.pnlContent.Height > 32000))
            {
                foreach (BuildingControllers building in this.m_lstBldCtrls)
                {
                    if (("opened".Equals(building.btnOpenFold.Tag)))
                    {
                        this.ForcePanelFolded(building.btnOpenFold);
                        break;
                    }
                }
            }
            // Buttons and help picture follow pnlContent's new height: 42 above its bottom for the
            // buttons, 51 for the 48-pixel picture. FoldPage and OpenPage repeat these three
            // placements.
            this.btnRemoveBuilding.Enabled = (this.m_lstBldCtrls.Count > 1);
            this.btnRemoveBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.btnAddBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.pbxConfused.Top = (this.pnlContent.Height - 51);
            this.FinishPreparePanel();
        }
        
        /// <summary>
        /// Returns the text box contents rather than the group box title, so a blank name stays
        /// blank; null means the index is past the list.
        /// </summary>
        public string GetBuildingName(int buildingIdx)
        {
            if (buildingIdx < this.m_lstBldCtrls.Count)
            {
                return this.m_lstBldCtrls[buildingIdx].tbBuildingName.Text;
            }
            return null;
        }
        
        /// <summary>
        /// Recomputes the cross-building locks from scratch. All rows are enabled first because
        /// DisableCheckedCheckBoxes only disables. Ends with one selection-changed notification.
        /// </summary>
        public void UpdateCheckBoxes()
        {
            this.EnableAllCheckBoxes();
            this.DisableCheckedCheckBoxes();
        }
        
        /// <summary>
        /// Keys are building indices below NumBuildings and values are serial numbers. Boxes are
        /// only checked, never cleared. Each newly checked box fires HandleCheckBoxCheckChanged,
        /// which locks the controller in other buildings and raises OnSelectionChanged per box.
        /// </summary>
        public void SetBuildingACUs(Dictionary<int, List<int>> dictBuildingACUs)
        {
            foreach (KeyValuePair<int, List<int>> buildingEntry in dictBuildingACUs)
            {
                foreach (DeviceControllers deviceCtrls in this.m_lstBldCtrls[buildingEntry.Key].lstDeviceCtrls)
                {
                    if (buildingEntry.Value.Contains(deviceCtrls.devRec.SerialNumber))
                    {
                        deviceCtrls.cbxBuilding.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Every building index gets an entry, empty when nothing is checked, so the result has
        /// NumBuildings keys.
        /// </summary>
        public Dictionary<int, List<DeviceRecord>> GetBuildingDeviceRecords()
        {
            Dictionary<int, List<DeviceRecord>> result = new Dictionary<int, List<DeviceRecord>>();
            for (int idx = 0; (idx < this.m_lstBldCtrls.Count); idx++)
            {
                List<DeviceRecord> records = new List<DeviceRecord>();
                result.Add(idx, records);
                foreach (DeviceControllers deviceCtrls in this.m_lstBldCtrls[idx].lstDeviceCtrls)
                {
                    if (deviceCtrls.cbxBuilding.Checked)
                    {
                        records.Add(deviceCtrls.devRec);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same shape as GetBuildingDeviceRecords. Each checked row becomes a BuildingACU of its
        /// serial number and its exit box state, which AddDeviceControls set from reader ids or the
        /// clock type.
        /// </summary>
        public Dictionary<int, List<BuildingACU>> GetBuildingACUs()
        {
            Dictionary<int, List<BuildingACU>> result = new Dictionary<int, List<BuildingACU>>();
            for (int idx = 0; (idx < this.m_lstBldCtrls.Count); idx++)
            {
                List<BuildingACU> acus = new List<BuildingACU>();
                result.Add(idx, acus);
                foreach (DeviceControllers deviceCtrls in this.m_lstBldCtrls[idx].lstDeviceCtrls)
                {
                    if (deviceCtrls.cbxBuilding.Checked)
                    {
                        BuildingACU acu = new BuildingACU(deviceCtrls.devRec.SerialNumber, deviceCtrls.cbxExit.Checked);
                        acus.Add(acu);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects controllers held by no building. With current locks, a row is enabled and
        /// unchecked only when no building has that controller checked. A controller listed in
        /// several buildings is added once, deduplicated by serial through IsPresent.
        /// </summary>
        public List<BuildingACU> GetUnassignedACUs()
        {
            List<BuildingACU> result = new List<BuildingACU>();
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                foreach (DeviceControllers deviceCtrls in building.lstDeviceCtrls)
                {
                    if (deviceCtrls.cbxBuilding.Enabled && !deviceCtrls.cbxBuilding.Checked && !this.IsPresent(deviceCtrls.devRec.SerialNumber, result))
                    {
                        BuildingACU acu = new BuildingACU(deviceCtrls.devRec.SerialNumber, deviceCtrls.cbxExit.Checked);
                        result.Add(acu);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Replaces the texts set in InitializeComponent with resource strings and sets the tooltip
        /// on the support check box.
        /// </summary>
        private void HandleLanguage(ToolTip tooltip)
        {
            this.btnRemoveBuilding.Text = Lang.removeLastBuilding;
            this.btnAddBuilding.Text = Lang.addExtraBuilding;
            this.gbxBuilding1.Text = string.Format(Lang.buildingNum, 1);
            this.gbxDevices1.Text = string.Format(Lang.gbxBuilding, 1);
            this.label2.Text = Lang.doorNames;
            this.lblBuildingName1.Text = Lang.buildingName;
            this.cbxAddSupportMB.Text = Lang.enableSupportMultiBuildings;
            this.lblHdr.Text = Lang.hdrMultipleBuildingsSetup;
            tooltip.SetToolTip(this.cbxAddSupportMB, Lang.ttAddMultipleBuildingSupport);
        }

        /// <summary>
        /// Linear scan by serial; the lists here hold one entry per controller, so size stays
        /// small.
        /// </summary>
        private bool IsPresent(int serial, List<BuildingACU> lstACUs)
        {
            foreach (BuildingACU acu in lstACUs)
            {
                if ((acu.ACUSerial == serial))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// The last box's bottom plus the 4-pixel gap, e.g. top 5 and height 184 give 193. At
        /// Int16.MaxValue (32767) or more a warning is shown, but the value is still returned and
        /// used.
        /// </summary>
        private int GetNextGbxTop()
        {
            int nextTop = (this.m_lstBldCtrls[(this.m_lstBldCtrls.Count - 1)].gbxBuilding.Top + (this.m_lstBldCtrls[(this.m_lstBldCtrls.Count - 1)].gbxBuilding.Height + 4));
            if ((nextTop >= Int16.MaxValue))
            {
                FlexibleMessageBox.Show("This scroll box has reached its maximun height!!. Please, be prepared for 'unexpected' behaviour.", "Warning", MessageBoxButtons.OK);
            }
            return nextTop;
        }
        
        /// <summary>
        /// Takes its width from the first building box so boxes line up. The background is
        /// WhiteSmoke for even indices and White for odd, matching CreateDeviceGroupBox. The title
        /// set here is overwritten by AddNewBuildingInfo.
        /// </summary>
        private GroupBox CreateBuildingGroupBox(TextBox tb, GroupBox gbxDevices, int buildingIdx)
        {
            int width = gbxBuilding1.Width;
            int tbWidth = (width - TB_LEFT - 6);
            GroupBox gbxBuilding = new GroupBox() { Size = new System.Drawing.Size(width, GBX_BLD_INIT_HEIGHT), Text = string.Format(Lang.gbxBuilding, (buildingIdx + 1)), Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) };
            gbxBuilding.BackColor = (((buildingIdx % 2) == 0) ? System.Drawing.Color.WhiteSmoke : System.Drawing.Color.White);
            tb.Location = new System.Drawing.Point(TB_LEFT, TB_TOP);
            tb.Size = new System.Drawing.Size(tbWidth, TB_HEIGHT);
            tb.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            Label lblName = new Label() { Text = Lang.buildingName, Location = new System.Drawing.Point(4, TB_TOP), AutoSize = true };
            m_tooltip.SetToolTip(tb, Lang.ttBuildingName);
            this.m_tooltip.SetToolTip(lblName, Lang.ttBuildingName);
            gbxBuilding.Controls.Add(gbxDevices);
            gbxBuilding.Controls.Add(tb);
            gbxBuilding.Controls.Add(lblName);
            return gbxBuilding;
        }

        /// <summary>
        /// Folds only an open fold; an already folded button is left as is.
        /// </summary>
        private void ForcePanelFolded(Button btnOpenFold)
        {
            if (((btnOpenFold.Tag as string) == "opened"))
            {
                FoldPage(btnOpenFold);
            }
        }

        /// <summary>
        /// Collapses the building owning btn back to 124 pixels and pulls later buildings up by the
        /// removed height. heightChange starts at -1 as a not-found marker, so buildings before the
        /// match are skipped. E.g. a box of 214 frees 90. The fold panel keeps its height inside
        /// the shorter box.
        /// </summary>
        private void FoldPage(Button btn)
        {
            btn.Tag = "folded";
            btn.BackgroundImage = ImageResources.BannerImage();
            int heightChange = -1;
            this.StartPreparePanel();
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                if ((heightChange > 0))
                {
                    building.gbxBuilding.Top -= heightChange;
                }
                else if ((building.btnOpenFold == btn))
                {
                    GroupBox gbxBuilding = building.gbxBuilding;
                    heightChange = (gbxBuilding.Height - GBX_BLD_INIT_HEIGHT);
                    gbxBuilding.Height = GBX_BLD_INIT_HEIGHT;
                }
            }
            // pnlContent loses the same height, so the scroll range follows the collapse.
            this.pnlContent.Height -= heightChange;
            this.btnRemoveBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.btnAddBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.pbxConfused.Top = (this.pnlContent.Height - 51);
            this.FinishPreparePanel();
        }
        
        /// <summary>
        /// Reverse of FoldPage: grows the matching building by its fold panel's height above 42,
        /// which is 30 per row, and pushes later buildings down by that amount.
        /// </summary>
        private void OpenPage(Button btn)
        {
            btn.Tag = "opened";
            btn.BackgroundImage = ImageResources.HeaderImage();
            int heightChange = -1;
            this.StartPreparePanel();
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                if ((heightChange > 0))
                {
                    building.gbxBuilding.Top += heightChange;
                }
                else if ((building.btnOpenFold == btn))
                {
                    GroupBox gbxBuilding = building.gbxBuilding;
                    // The fold panel grew by exactly the rows AddDeviceControls added, so this
                    // restores the height FoldPage removed.
                    heightChange = (building.pnlFold.Height - PANEL_FOLD_INIT_HEIGHT);
                    gbxBuilding.Height += heightChange;
                }
            }
            this.pnlContent.Height += heightChange;
            this.btnRemoveBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.btnAddBuilding.Top = (this.pnlContent.Height - PANEL_FOLD_INIT_HEIGHT);
            this.pbxConfused.Top = (this.pnlContent.Height - 51);
            // If opening lifts pnlContent above 32000, every other open fold is closed to pull the
            // height back down.
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                if (((this.pnlContent.Height > 32000) && (building.btnOpenFold != btn)))
                {
                    this.ForcePanelFolded(building.btnOpenFold);
                }
            }
            this.FinishPreparePanel();
        }
        
        /// <summary>
        /// The Tag string is the fold state, "opened" or "folded"; any other sender type or tag is
        /// ignored.
        /// </summary>
        private void HandleButtonFoldClick(object sender, EventArgs e)
        {
            if ((((sender.GetType() == typeof(Button)) &&
                        (((Button)(sender)).Tag != null)) &&
                        (((Button)(sender)).Tag.GetType() == typeof(string))))
            {
                string state = (string)(((Button)(sender)).Tag);
                if ((state == "opened"))
                {
                    this.FoldPage(sender as Button);
                }
                else if ((state == "folded"))
                {
                    this.OpenPage(sender as Button);
                }
            }
        }

        /// <summary>
        /// Builds a header panel as wide as the devices box at top 19. It holds a fold button that
        /// starts "opened" and four labels placed from the right edge by the offset constants. The
        /// panel is added to gbxDevices and returned with its button; header texts follow
        /// m_clockModus at call time.
        /// </summary>
        private Panel CreateFoldPanel(GroupBox gbxDevices, out Button btnFold)
        {
            Panel pnlFold = new Panel() { Width = gbxDevices.Width, Height = PANEL_FOLD_INIT_HEIGHT, Location = new System.Drawing.Point(0, PANEL_FOLD_TOP), Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) };
            btnFold = new Button() { Left = 3, Width = 38, Height = 38, Top = 2, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left), BackgroundImage = ImageResources.HeaderImage(), BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch, Tag = "opened" };
            btnFold.Click += new EventHandler(this.HandleButtonFoldClick);
            Label lblDoorNames = new Label() { Size = new System.Drawing.Size(LBL_DOOR_NAME_WIDTH, LBL_DOOR_NAME_HEIGHT), Text = (m_clockModus ? Lang.clockNames : Lang.doorNames), Font = new Font("Calibri", 12.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), Left = LBL_DOOR_NAME_LEFT, Top = LBL_DOOR_NAME_TOP, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) };
            Label lblAdd = new Label() { Font = new Font("Calibri", 10.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), Top = LBL_ADD_TOP, Left = (pnlFold.Width - LBL_ADD_INITIAL_LEFT), Size = new System.Drawing.Size(LBL_ADD_WIDTH, LBL_ADD_HEIGHT), Text = Lang.addController, TextAlign = System.Drawing.ContentAlignment.MiddleRight, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) };
            Label lblExit = new Label() { Font = new Font("Calibri", 10.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), Top = LBL_EXIT_TOP, Left = (pnlFold.Width - LBL_EXIT_INITIAL_LEFT), Size = new System.Drawing.Size(LBL_EXIT_WIDTH, LBL_EXIT_HEIGHT), Text = (m_clockModus ? Lang.clockOut : Lang.toOutsideWorld), TextAlign = System.Drawing.ContentAlignment.MiddleRight, AutoSize = false, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) };
            Label lblEntrance = new Label() { Font = new Font("Calibri", 10.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), Top = LBL_ENTRANCE_TOP, Left = (pnlFold.Width - LBL_ENTRANCE_INITIAL_LEFT), Size = new System.Drawing.Size(LBL_ENTRANCE_WIDTH, LBL_ENTRANCE_HEIGHT), Text = (m_clockModus ? Lang.clockIn : Lang.entranceReader), TextAlign = System.Drawing.ContentAlignment.MiddleRight, AutoSize = false, Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)) };
            pnlFold.Controls.Add(lblEntrance);
            pnlFold.Controls.Add(lblDoorNames);
            pnlFold.Controls.Add(lblExit);
            pnlFold.Controls.Add(lblAdd);
            pnlFold.Controls.Add(btnFold);
            gbxDevices.Controls.Add(pnlFold);
            return pnlFold;
        }
        
        /// <summary>
        /// Same width as the first devices box, placed at (2, 57) inside its building box, with
        /// colour alternating by index parity.
        /// </summary>
        private GroupBox CreateDeviceGroupBox(int buildingIdx)
        {
            int width = gbxDevices1.Width;
            GroupBox gbxDevices = new GroupBox() { Size = new System.Drawing.Size(width, GBX_DEV_INIT_HEIGHT), Location = new System.Drawing.Point(GBX_DEV_LEFT, GBX_DEV_TOP), Text = string.Format(Lang.gbxBuilding, (buildingIdx + 1)), BackColor = (((buildingIdx % 2) == 0) ? System.Drawing.Color.WhiteSmoke : System.Drawing.Color.White), Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) };
            return gbxDevices;
        }
        
        /// <summary>
        /// In clock mode a record passes when either side is a timekeeper of the proximity or PIN
        /// type. Otherwise it needs one direction that gives access and for which BitFlags.A with 1
        /// is false.
        /// </summary>
        private bool IsValidController(DeviceRecord dr)
        {
            if (m_clockModus)
            {
                return ((((dr.FromAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PROXIMITY) || (dr.FromAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PIN)) || (dr.ToAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PIN)) || (dr.ToAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PROXIMITY));
            }
            return ((dr.ToDirectionGivesAccess && !BitFlags.A(dr.ToDirectionFlag, 1)) || (dr.FromDirectionGivesAccess && !BitFlags.A(dr.FromDirectionFlag, 1)));
        }
        
        /// <summary>
        /// Adds one row per accepted record, one ROW_HEIGHT below the header (labels at 54, boxes
        /// at 56), then 30 apart. Columns come from building 0's fold panel width; with 523: name
        /// label 330 wide, add box at 357, exit box at 427, entrance box at 493. Returns the height
        /// added.
        /// </summary>
        private int AddDeviceControls(BuildingControllers bc, List<DeviceRecord> lstDevRec)
        {
            int addedHeight = 0;
            int lblTop = (LBL_INIT_TOP + ROW_HEIGHT);
            int cbxTop = (CBX_INIT_TOP + ROW_HEIGHT);
            int exitLeft = (this.m_lstBldCtrls[0].pnlFold.Width - LBL_EXIT_INITIAL_LEFT);
            int addLeft = (this.m_lstBldCtrls[0].pnlFold.Width - LBL_ADD_INITIAL_LEFT);
            int lblWidth = (addLeft + 20);
            int cbxBuildingLeft = (addLeft + LBL_EXIT_WIDTH - CBX_WIDTH - 8);
            int cbxExitLeft = (exitLeft + LBL_EXIT_WIDTH - CBX_WIDTH - 8);
            foreach (DeviceRecord devRec in lstDevRec)
            {
                if (IsValidController(devRec))
                {
                    // Exit and entrance are display only and created disabled. In clock mode PIN
                    // timekeepers count as exit and proximity ones as entrance; otherwise a hit
                    // for either reader id in the id lists decides.
                    bool isExit = (m_clockModus ? ((devRec.ToAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PIN) || (devRec.FromAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PIN)) : (ExitReaderIds.Contains(devRec.ToReaderId) || ExitReaderIds.Contains(devRec.FromReaderId)));
                    bool isEntrance = (m_clockModus ? ((devRec.ToAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PROXIMITY) || (devRec.FromAreaControllerType == DeviceRecord.ControllerType.TIMEKEEPER_WITH_PROXIMITY)) : (EntranceReaderIds.Contains(devRec.ToReaderId) || EntranceReaderIds.Contains(devRec.FromReaderId)));
                    DeviceControllers deviceCtrls = new DeviceControllers(devRec) { cbxBuilding = new CheckBox() { AutoSize = false, Size = new System.Drawing.Size(CBX_WIDTH, CBX_HEIGHT), Location = new System.Drawing.Point(cbxBuildingLeft, cbxTop), Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) }, cbxExit = new CheckBox() { AutoSize = false, Size = new System.Drawing.Size(CBX_WIDTH, CBX_HEIGHT), Location = new System.Drawing.Point(cbxExitLeft, cbxTop), Checked = isExit, Enabled = false, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) }, cbxEntrance = new CheckBox() { AutoSize = false, Size = new System.Drawing.Size(CBX_WIDTH, CBX_WIDTH), Location = new System.Drawing.Point((this.m_lstBldCtrls[0].pnlFold.Width - ROW_HEIGHT), cbxTop), Checked = isEntrance, Enabled = false, Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) }, lblDevName = new Label() { AutoSize = false, Size = new System.Drawing.Size(lblWidth, LBL_HEIGHT), Location = new System.Drawing.Point(2, lblTop), Text = devRec.DoorName, Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) } };
                    // The label's Tag holds its add box so HandleLabelClicked can toggle it;
                    // clicking a name acts like clicking the box.
                    deviceCtrls.lblDevName.Tag = deviceCtrls.cbxBuilding;
                    deviceCtrls.lblDevName.Click += new EventHandler(this.HandleLabelClicked);
                    deviceCtrls.cbxBuilding.CheckedChanged += new EventHandler(this.HandleCheckBoxCheckChanged);
                    bc.AddDeviceControls(deviceCtrls);
                    bc.pnlFold.Controls.Add(deviceCtrls.lblDevName);
                    bc.pnlFold.Controls.Add(deviceCtrls.cbxBuilding);
                    bc.pnlFold.Controls.Add(deviceCtrls.cbxExit);
                    bc.pnlFold.Controls.Add(deviceCtrls.cbxEntrance);
                    lblTop += ROW_HEIGHT;
                    cbxTop += ROW_HEIGHT;
                    addedHeight += ROW_HEIGHT;
                    this.m_tooltip.SetToolTip(deviceCtrls.cbxBuilding, (m_clockModus ? Lang.ttAddClockACUToBuilding : Lang.ttAddACUToBuilding));
                    this.m_tooltip.SetToolTip(deviceCtrls.cbxExit, (m_clockModus ? Lang.ttHasExitACU : Lang.ttHasExitACU));
                    this.m_tooltip.SetToolTip(deviceCtrls.lblDevName, Lang.ttAddACUToBuilding);
                }
            }
            // Both inner boxes grow here; the caller adds the same amount to the building box and
            // pnlContent.
            bc.gbxDevices.Height += addedHeight;
            bc.pnlFold.Height += addedHeight;
            return addedHeight;
        }
        
        /// <summary>
        /// Toggles the add box stored in the label's Tag; labels without a check box Tag are
        /// ignored.
        /// </summary>
        private void HandleLabelClicked(object sender, EventArgs e)
        {
            Label label = (sender as Label);
            if (((label != null) && (label.Tag != null)))
            {
                CheckBox checkBox = (label.Tag as CheckBox);
                if ((checkBox != null))
                {
                    checkBox.Checked = !checkBox.Checked;
                }
            }
        }

        /// <summary>
        /// Finds the row owning an add box by reference; null when no row holds it.
        /// </summary>
        private DeviceControllers GetDeviceRecordByCheckBox(CheckBox cbx)
        {
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                foreach (DeviceControllers deviceCtrls in building.lstDeviceCtrls)
                {
                    if ((deviceCtrls.cbxBuilding == cbx))
                    {
                        return deviceCtrls;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Re-enables only the name label and add box; exit and entrance boxes stay disabled.
        /// </summary>
        private void EnableAllCheckBoxes()
        {
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                foreach (DeviceControllers deviceCtrls in building.lstDeviceCtrls)
                {
                    deviceCtrls.lblDevName.Enabled = true;
                    deviceCtrls.cbxBuilding.Enabled = true;
                }
            }
        }

        /// <summary>
        /// For each ordered pair of different buildings, every controller checked in the first
        /// disables the first row in the second whose DeviceRecord matches by ==. The inner break
        /// stops after that row.
        /// </summary>
        private void DisableCheckedCheckBoxes()
        {
            for (int idx = 0; (idx < this.m_lstBldCtrls.Count); idx++)
            {
                BuildingControllers building = this.m_lstBldCtrls[idx];
                for (int otherIdx = 0; (otherIdx < this.m_lstBldCtrls.Count); otherIdx++)
                {
                    if ((otherIdx != idx))
                    {
                        BuildingControllers otherBuilding = this.m_lstBldCtrls[otherIdx];
                        foreach (DeviceControllers deviceCtrls in building.lstDeviceCtrls)
                        {
                            if (deviceCtrls.cbxBuilding.Checked)
                            {
                                foreach (DeviceControllers otherDeviceCtrls in otherBuilding.lstDeviceCtrls)
                                {
                                    if ((otherDeviceCtrls.devRec == deviceCtrls.devRec))
                                    {
                                        otherDeviceCtrls.lblDevName.Enabled = false;
                                        otherDeviceCtrls.cbxBuilding.Enabled = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Raised once after the full pass, even when nothing was disabled.
            OnSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Applies the lock for one box incrementally. Checking disables rows for the same
        /// controller in all other buildings, and unchecking re-enables them. OnSelectionChanged is
        /// then raised.
        /// </summary>
        private void HandleCheckBoxCheckChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (sender as CheckBox);
            DeviceControllers changedCtrls = GetDeviceRecordByCheckBox(checkBox);
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                foreach (DeviceControllers deviceCtrls in building.lstDeviceCtrls)
                {
                    if ((deviceCtrls != changedCtrls) && (deviceCtrls.devRec == changedCtrls.devRec))
                    {
                        deviceCtrls.lblDevName.Enabled = !checkBox.Checked;
                        deviceCtrls.cbxBuilding.Enabled = !checkBox.Checked;
                    }
                }
            }
            OnSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// buildingNum tracks the 1-based position while walking the list, so a blank name's
        /// fallback title matches its place, e.g. the third entry becomes building 3.
        /// </summary>
        private void AdaptGroupBoxText(TextBox tbSource)
        {
            int buildingNum = 1;
            foreach (BuildingControllers building in this.m_lstBldCtrls)
            {
                if ((building.tbBuildingName == tbSource))
                {
                    string name = tbSource.Text;
                    building.gbxBuilding.Text = string.IsNullOrWhiteSpace(name) ? string.Format(Lang.buildingNum, buildingNum) : name;
                    building.gbxDevices.Text = string.IsNullOrWhiteSpace(name) ? string.Format(Lang.gbxBuilding, buildingNum) : string.Format(Lang.gbxBuilding, name);
                }
                buildingNum++;
            }
        }
        
        /// <summary>
        /// Titles refresh only when focus leaves a name box, not while typing.
        /// </summary>
        private void HandleTextboxLeave(object sender, EventArgs e)
        {
            AdaptGroupBoxText(sender as TextBox);
            OnSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        
        private void HandleAddBuilding(object sender, EventArgs e)
        {
            OnAddBuildingClicked?.Invoke(this, EventArgs.Empty);
        }
        
        private void HandleRemoveBuilding(object sender, EventArgs e)
        {
            OnRemoveBuildingClicked?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Unchecking disables the whole content area; InitializeComponent starts it disabled,
        /// matching an unchecked box.
        /// </summary>
        private void HandleSupportMultipleBuildingsCheckBoxChange(object sender, EventArgs e)
        {
            this.pnlContent.Enabled = this.cbxAddSupportMB.Checked;
            OnSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        
        private void HandleNeedHelpClicked(object sender, EventArgs e)
        {
            OnNeedHelpClicked?.Invoke(this, EventArgs.Empty);
        }
        
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Its sizes (building box 527×124, devices box 523×65, fold panel 523×42, content 531×179)
        /// are the baselines the constants reproduce. HandleLanguage replaces its texts. pnlFold1
        /// and its header labels stay inside gbxDevices1 until ReInitBuildingInfo clears that box.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.pnlScroll = new Panel();
            this.pnlContent = new Panel();
            this.pbxConfused = new PictureBox();
            this.btnRemoveBuilding = new Button();
            this.btnAddBuilding = new Button();
            this.gbxBuilding1 = new GroupBox();
            this.gbxDevices1 = new GroupBox();
            this.pnlFold1 = new Panel();
            this.label1 = new Label();
            this.button1 = new Button();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.tbBuildingName1 = new TextBox();
            this.lblBuildingName1 = new Label();
            this.cbxAddSupportMB = new CheckBox();
            this.lblHdr = new Label();
            this.pnlMain.SuspendLayout();
            this.pnlScroll.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((ISupportInitialize)(this.pbxConfused)).BeginInit();
            this.gbxBuilding1.SuspendLayout();
            this.gbxDevices1.SuspendLayout();
            this.pnlFold1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.pnlScroll);
            this.pnlMain.Controls.Add(this.cbxAddSupportMB);
            this.pnlMain.Controls.Add(this.lblHdr);
            this.pnlMain.Font = new Font("Calibri", 12F);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(574, 388);
            this.pnlMain.TabIndex = 15;
            // 
            // pnlScroll
            // 
            this.pnlScroll.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.pnlScroll.AutoScroll = true;
            this.pnlScroll.BackColor = SystemColors.Control;
            this.pnlScroll.Controls.Add(this.pnlContent);
            this.pnlScroll.Location = new System.Drawing.Point(19, 70);
            this.pnlScroll.Name = "pnlScroll";
            this.pnlScroll.Size = new System.Drawing.Size(537, 315);
            this.pnlScroll.TabIndex = 34;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.pnlContent.BackColor = SystemColors.Control;
            this.pnlContent.Controls.Add(this.pbxConfused);
            this.pnlContent.Controls.Add(this.btnRemoveBuilding);
            this.pnlContent.Controls.Add(this.btnAddBuilding);
            this.pnlContent.Controls.Add(this.gbxBuilding1);
            this.pnlContent.Enabled = false;
            this.pnlContent.Location = new System.Drawing.Point(3, 3);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(531, 179);
            this.pnlContent.TabIndex = 0;
            // 
            // pbxConfused
            // 
            this.pbxConfused.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pbxConfused.Image = ImageResources.FooterImage();
            this.pbxConfused.Location = new System.Drawing.Point(479, 128);
            this.pbxConfused.Name = "pbxConfused";
            this.pbxConfused.Size = new System.Drawing.Size(48, 48);
            this.pbxConfused.TabIndex = 42;
            this.pbxConfused.TabStop = false;
            this.pbxConfused.Visible = false;
            this.pbxConfused.Click += new EventHandler(this.HandleNeedHelpClicked);
            // 
            // btnRemoveBuilding
            // 
            this.btnRemoveBuilding.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnRemoveBuilding.Location = new System.Drawing.Point(236, 137);
            this.btnRemoveBuilding.Name = "btnRemoveBuilding";
            this.btnRemoveBuilding.Size = new System.Drawing.Size(226, 27);
            this.btnRemoveBuilding.TabIndex = 41;
            this.btnRemoveBuilding.Text = "Verwijder laatste gebouw";
            this.btnRemoveBuilding.UseVisualStyleBackColor = true;
            this.btnRemoveBuilding.Click += new EventHandler(this.HandleRemoveBuilding);
            // 
            // btnAddBuilding
            // 
            this.btnAddBuilding.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnAddBuilding.Location = new System.Drawing.Point(4, 137);
            this.btnAddBuilding.Name = "btnAddBuilding";
            this.btnAddBuilding.Size = new System.Drawing.Size(226, 27);
            this.btnAddBuilding.TabIndex = 40;
            this.btnAddBuilding.Text = "Voeg een extra gebouw toe";
            this.btnAddBuilding.UseVisualStyleBackColor = true;
            this.btnAddBuilding.Click += new EventHandler(this.HandleAddBuilding);
            // 
            // gbxBuilding1
            // 
            this.gbxBuilding1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.gbxBuilding1.BackColor = Color.WhiteSmoke;
            this.gbxBuilding1.Controls.Add(this.gbxDevices1);
            this.gbxBuilding1.Controls.Add(this.tbBuildingName1);
            this.gbxBuilding1.Controls.Add(this.lblBuildingName1);
            this.gbxBuilding1.Location = new System.Drawing.Point(2, 5);
            this.gbxBuilding1.Name = "gbxBuilding1";
            this.gbxBuilding1.Size = new System.Drawing.Size(527, 124);
            this.gbxBuilding1.TabIndex = 38;
            this.gbxBuilding1.TabStop = false;
            this.gbxBuilding1.Text = "Building 1";
            // 
            // gbxDevices1
            // 
            this.gbxDevices1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.gbxDevices1.BackColor = Color.WhiteSmoke;
            this.gbxDevices1.Controls.Add(this.pnlFold1);
            this.gbxDevices1.Location = new System.Drawing.Point(2, 57);
            this.gbxDevices1.Name = "gbxDevices1";
            this.gbxDevices1.Size = new System.Drawing.Size(523, 65);
            this.gbxDevices1.TabIndex = 2;
            this.gbxDevices1.TabStop = false;
            this.gbxDevices1.Text = "Controllers belonging to building 1";
            // 
            // pnlFold1
            // 
            this.pnlFold1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.pnlFold1.Controls.Add(this.label1);
            this.pnlFold1.Controls.Add(this.button1);
            this.pnlFold1.Controls.Add(this.label4);
            this.pnlFold1.Controls.Add(this.label3);
            this.pnlFold1.Controls.Add(this.label2);
            this.pnlFold1.Location = new System.Drawing.Point(0, 19);
            this.pnlFold1.Name = "pnlFold1";
            this.pnlFold1.Size = new System.Drawing.Size(523, 42);
            this.pnlFold1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Enabled = false;
            this.label1.Font = new Font("Calibri", 10F);
            this.label1.Location = new System.Drawing.Point(450, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 35);
            this.label1.TabIndex = 9;
            this.label1.Text = "Deur naar binnen";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.BackgroundImage = ImageResources.BannerImage();
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.Location = new System.Drawing.Point(1, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 38);
            this.button1.TabIndex = 8;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(310, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 35);
            this.label4.TabIndex = 7;
            this.label4.Text = "Voeg toe:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Enabled = false;
            this.label3.Font = new Font("Calibri", 10F);
            this.label3.Location = new System.Drawing.Point(380, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 35);
            this.label3.TabIndex = 6;
            this.label3.Text = "Deur naar buiten";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Font = new Font("Calibri", 12F, FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(47, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 35);
            this.label2.TabIndex = 4;
            this.label2.Text = "Reader names:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBuildingName1
            // 
            this.tbBuildingName1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.tbBuildingName1.Location = new System.Drawing.Point(176, 24);
            this.tbBuildingName1.Name = "tbBuildingName1";
            this.tbBuildingName1.Size = new System.Drawing.Size(345, 27);
            this.tbBuildingName1.TabIndex = 1;
            this.tbBuildingName1.Leave += new EventHandler(this.HandleTextboxLeave);
            // 
            // lblBuildingName1
            // 
            this.lblBuildingName1.AutoSize = true;
            this.lblBuildingName1.Location = new System.Drawing.Point(6, 27);
            this.lblBuildingName1.Name = "lblBuildingName1";
            this.lblBuildingName1.Size = new System.Drawing.Size(106, 19);
            this.lblBuildingName1.TabIndex = 0;
            this.lblBuildingName1.Text = "Building name:";
            // 
            // cbxAddSupportMB
            // 
            this.cbxAddSupportMB.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cbxAddSupportMB.AutoSize = true;
            this.cbxAddSupportMB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxAddSupportMB.Location = new System.Drawing.Point(280, 44);
            this.cbxAddSupportMB.Name = "cbxAddSupportMB";
            this.cbxAddSupportMB.Size = new System.Drawing.Size(271, 23);
            this.cbxAddSupportMB.TabIndex = 33;
            this.cbxAddSupportMB.Text = "Enable support for multiple buildings:";
            this.cbxAddSupportMB.UseVisualStyleBackColor = false;
            this.cbxAddSupportMB.CheckedChanged += new EventHandler(this.HandleSupportMultipleBuildingsCheckBoxChange);
            // 
            // lblHdr
            // 
            this.lblHdr.AutoSize = true;
            this.lblHdr.Font = new Font("Calibri", 26.25F);
            this.lblHdr.Location = new System.Drawing.Point(12, 4);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(467, 42);
            this.lblHdr.TabIndex = 32;
            this.lblHdr.Text = "Multiple Building Support Setup";
            // 
            // MultipleBuildingSupportPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "MultipleBuildingSupportPanel";
            this.Size = new System.Drawing.Size(574, 388);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlScroll.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((ISupportInitialize)(this.pbxConfused)).EndInit();
            this.gbxBuilding1.ResumeLayout(false);
            this.gbxBuilding1.PerformLayout();
            this.gbxDevices1.ResumeLayout(false);
            this.pnlFold1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// One controller row: the DeviceRecord it shows and the four controls AddDeviceControls
        /// creates for it.
        /// </summary>
        private class DeviceControllers
        {
            public Label lblDevName { get; set; }

            public CheckBox cbxBuilding { get; set; }

            public CheckBox cbxExit { get; set; }

            public CheckBox cbxEntrance { get; set; }

            public DeviceRecord devRec { get; set; }
            
            public DeviceControllers(DeviceRecord dr)
            {
                this.devRec = dr;
            }
        }
        
        /// <summary>
        /// Controls of one building. pnlFold and btnOpenFold are set by AddNewBuildingInfo rather
        /// than the constructor, and lstDeviceCtrls holds rows in display order.
        /// </summary>
        private class BuildingControllers
        {
            public GroupBox gbxBuilding;
            
            public TextBox tbBuildingName;
            
            public Panel pnlFold;
            
            public Button btnOpenFold;
            
            public GroupBox gbxDevices;
            
            public List<DeviceControllers> lstDeviceCtrls;
            
            public BuildingControllers(GroupBox gbxBD, GroupBox gbxDR, TextBox tbBN)
            {
                this.gbxBuilding = gbxBD;
                this.gbxDevices = gbxDR;
                this.tbBuildingName = tbBN;
                this.lstDeviceCtrls = new List<DeviceControllers>();
            }
            
            public void AddDeviceControls(DeviceControllers dc)
            {
                this.lstDeviceCtrls.Add(dc);
            }
        }
    }
}
