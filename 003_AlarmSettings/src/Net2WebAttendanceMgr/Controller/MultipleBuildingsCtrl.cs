/*
 * Runs the buildings page of the configuration form. The constructor builds a hidden panel and
 * places it on the form, and Init fills it from the stored building names and each building's door
 * controllers. Activate and DeActivate show and hide the panel, and IsValid and WriteSettings
 * check and store what was entered. The same device list object is handed to every building row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlarmSettings;
using Net2Base.DAO;
using Net2Base.Generic;
using Net2MgrBase.Controller;
using Net2WebAttendanceMgr.Resources;
using Net2WebAttendanceMgr.View;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	/// <summary>
	/// Page controller for the buildings: their names and door controllers, where the service looks them up.
	/// </summary>
	internal class MultipleBuildingsCtrl : I_Controller {
		public bool MustBeConcealed { get; set; }

		/// <summary>
		/// Set the first time the page is shown and never cleared. IsChanged returns it, so a page
		/// that was only viewed still counts as changed.
		/// </summary>
		private bool m_activated;
		private readonly MultipleBuildingSupportPanel m_panel;
		private readonly ControllerSettings m_settings;
		private readonly List<DeviceRecord> m_devices;
		private static readonly ILog m_logger = LogManager.GetLogger("MBC");

		public MultipleBuildingsCtrl(Form baseForm, ControllerSettings settings, ToolTip tooltip, List<DeviceRecord> devices) {
			m_settings = settings;
			m_devices = devices;
			m_panel = new MultipleBuildingSupportPanel(tooltip);
			// Each new row takes the next free index, NumBuildings, and starts with an empty name.
			m_panel.SubscribeAddBuildingClicked((sender, e) => m_panel.AddNewBuildingInfo(m_panel.NumBuildings, string.Empty, m_settings.GetEnableAutoClear(), m_devices));
			m_panel.SubscribeRemoveBuildingClicked((sender, e) => m_panel.RemoveLastBuildingInfo());
			baseForm.Controls.Add(m_panel);
			m_panel.Location = new Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Init() {
			List<string> buildings = m_settings.GetBuildingNames();
			m_panel.SupportMoreBuildingsAllowed = true;
			m_panel.AddMoreBuildingsAllowed = true;
			m_panel.ExitReaderIds = m_settings.GetEntranceReaders();
			m_panel.EntranceReaderIds = m_settings.GetIgnoredReaders();
			m_panel.ReInitBuildingInfo();
			// Adds one row per stored name, at that name's position; with no stored names no row
			// is added here.
			for(int i = 0; i < buildings.Count; i++) {
				m_panel.AddNewBuildingInfo(i, buildings[i], m_settings.GetEnableAutoClear(), m_devices);
			}
			m_panel.SupportMoreBuildingsSelected = buildings.Count > 1;
			if(buildings.Count > 1) {
				// Maps each row index to that building's door controllers, read by name. For
				// example, names North and South give {0: North's list, 1: South's list}.
				m_panel.SetBuildingACUs(Enumerable.Range(0, buildings.Count).ToDictionary(i => i, i => m_settings.ReadBuildingAcus(buildings[i])));
			}
		}

		public void Activate() {
			m_panel.Visible = true;
			m_activated = true;
			m_logger.Debug("MultipleBuildingsCtrl activated");
		}

		public void DeActivate() {
			m_panel.Visible = false;
		}

		/// <summary>
		/// The buildings are stored and read back by name, so several buildings with one name are refused.
		/// </summary>
		public bool IsValid() {
			// Names are checked only when several buildings are selected. Names A, B, A give 2
			// distinct against 3, so the save is refused. The comparison is case-sensitive, and
			// two empty names count as equal.
			if(m_panel.SupportMoreBuildingsSelected) {
				List<string> names = Enumerable.Range(0, m_panel.NumBuildings).Select(m_panel.GetBuildingName).ToList();
				if(names.Distinct().Count() < names.Count) {
					FlexibleMessageBox.Show(Lang.twoBuildingsWithSameName, Lang.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			return true;
		}

		public bool IsChanged() {
			return m_activated;
		}

		/// <summary>
		/// With one building the service takes all doors as that building, so only several are stored.
		/// </summary>
		public void WriteSettings() {
			List<string> buildings = new List<string>();
			if(m_panel.SupportMoreBuildingsSelected) {
				// Keyed by row index. Every index below NumBuildings needs an entry, or the lookup
				// throws KeyNotFoundException.
				Dictionary<int, List<DeviceRecord>> doors = m_panel.GetBuildingDeviceRecords();
				for(int i = 0; i < m_panel.NumBuildings; i++) {
					buildings.Add(m_panel.GetBuildingName(i));
					m_settings.WriteBuildingAcus(buildings[i], doors[i].ConvertAll(door => door.SerialNumber));
				}
			}
			m_settings.SetExitReaders(buildings);
		}
	}
}
