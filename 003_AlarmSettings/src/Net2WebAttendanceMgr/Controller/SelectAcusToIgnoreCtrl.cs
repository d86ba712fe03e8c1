/*
 * Moves the list of ignored door controller IDs between ControllerSettings and a
 * ReaderIgnorePanel. Init loads the stored IDs into the panel, IsChanged compares the two lists,
 * and WriteSettings stores the panel's selection and logs each ID.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Net2Base.DAO;
using Net2MgrBase.Controller;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	internal class SelectAcusToIgnoreCtrl : I_Controller {
		public List<DeviceRecord> DeviceRecords {
			set { m_panel.Devices = value; }
		}

		public bool ClockedModusActive {
			get;
			set;
		}

		public bool MustBeConcealed { get; set; }

		private readonly AlarmSettings.ControllerSettings m_settings;
		private readonly AlarmSettings.ReaderIgnorePanel m_panel;

		private static readonly ILog m_logger = LogManager.GetLogger("SATI");

		public SelectAcusToIgnoreCtrl(Form baseForm, AlarmSettings.ControllerSettings settings, ToolTip tooltip) {
			m_settings = settings;
			m_panel = new AlarmSettings.ReaderIgnorePanel(tooltip);
			baseForm.Controls.Add(m_panel);
			m_panel.Location = new Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Init() {
			m_panel.SelectedReaderIds = m_settings.aF();
		}

		public void Activate() {
			m_panel.Visible = true;      
			m_logger.Debug("SelectAcusToIgnoreCtrl activated");
		}

		/// <summary>
		/// Any selection, including an empty one, is accepted.
		/// </summary>
		public bool IsValid() {
			return true;
		}

		public void DeActivate() {
			m_panel.Visible = false;
		}

		public bool IsChanged() {
			List<int> cfgAcus = m_settings.aF();
			List<int> selectedItems = m_panel.SelectedReaderIds;
			// The count is checked first, then membership, so order does not matter. For example,
			// stored [3,5] and selected [5,3] count as unchanged, while [3,5] against [3] is a
			// change.
			if(cfgAcus.Count != selectedItems.Count) {
				return true;
			}
			foreach(int acu in cfgAcus) {
				if(!selectedItems.Contains(acu)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Unlike AdditionalSettingsCtrl, this writes whether or not the page was ever activated,
		/// and it also stores an empty list.
		/// </summary>
		public void WriteSettings() {
			List<int> selectedItems = m_panel.SelectedReaderIds;
			m_settings.a(selectedItems);
			if(selectedItems.Count > 0) {
				m_logger.Debug($"The following: {selectedItems.Count} door controller(s) are ignored:");
				foreach(int item in selectedItems) {
					m_logger.Debug($"ReaderID: {item}.");
				}
			} else {
				m_logger.Debug("NON of the readers will be ignored");
			}
		}
	}
}
