/*
 * Connects the alarm settings panel to ControllerSettings. Init reads each building's alarm ACU,
 * its switching output and its clearing input into three dictionaries keyed by building name, and
 * fills the panel with them. WriteSettings reads the three dictionaries back from the panel, wipes
 * the stored alarm data and writes it anew. Validate asks the data loader about the chosen ACUs,
 * and the panel's validate request shows its messages in a box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlarmSettings;
using App.Visitors;
using Net2Base.DAO;
using Net2MgrBase.Controller;
using Net2WebAttendance.DAOs;
using Net2WebAttendanceMgr.DAOs;
using Net2WebAttendanceMgr.Resources;
using Net2Base.Generic;
using a;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	/// <summary>
	/// Page controller for the alarm settings panel: per building the alarm ACU, the IO board that switches
	/// the alarm (the service's output relay) and the one whose input clears on alarm (its entrance input).
	/// </summary>
	internal class AlarmSettingsCtrl : I_Controller {
		public bool MustBeConcealed { get; set; }

		/// <summary>
		/// This is set on the first Activate and never reset, so once the page has been shown
		/// IsChanged stays true and WriteSettings runs.
		/// </summary>
		private bool m_activated;
		private readonly AlarmSettingsControl m_panel;
		private readonly ControllerSettings m_settings;
		private readonly AlarmDataLoader m_loader;
		private readonly List<DeviceRecord> m_devices;
		private static readonly ILog m_logger = LogManager.GetLogger("ASET");

		public AlarmSettingsCtrl(Form baseForm, ControllerSettings settings, ToolTip tooltip, AlarmDataLoader loader, List<DeviceRecord> devices) {
			m_settings = settings;
			m_loader = loader;
			m_devices = devices;
			m_panel = new AlarmSettingsControl(tooltip);
			// The messages are joined one per line; if nothing is flagged and no alarm user
			// exists, the box shows an empty message.
			m_panel.ValidateRequested += (sender, parameters) => FlexibleMessageBox.Show(string.Join(Environment.NewLine, Validate(parameters)), Lang.validationResult, MessageBoxButtons.OK);
			baseForm.Controls.Add(m_panel);
			m_panel.Location = new Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Init() {
			List<string> buildings = m_settings.GetBuildingNames();
			m_panel.CanEdit = true;
			m_panel.Names = buildings;
			m_panel.AcuEntries = m_loader.GetIoBoards();
			// ToDictionary throws ArgumentException on a repeated building name, so the stored
			// names must be distinct, here and in the next three dictionaries.
			m_panel.AllDoors = buildings.ToDictionary(b => b, b => {
				List<int> serials = m_settings.ReadBuildingAcus(b);
				// With one building or none, that building gets every device whatever serials are
				// stored for it. With several, each gets only the devices whose serial it lists.
				// For example, if North lists 101 and the devices are 101 and 202, North shows
				// only 101.
				return buildings.Count <= 1 ? m_devices : m_devices.FindAll(d => serials.Contains(d.SerialNumber));
			});
			Dictionary<string, AlarmACU> acus = buildings.ToDictionary(b => b, m_settings.ReadAlarmAcu);
			// The false flag makes ToAction copy IsVisible for switching actions; the clearing
			// dictionary below passes true and copies IsLocked.
			Dictionary<string, Ce> switching = buildings.ToDictionary(b => b, b => ToAction(b, m_settings.ReadReaderConfig(b), false));
			Dictionary<string, Ce> clearing = buildings.ToDictionary(b => b, b => ToAction(b, m_settings.ReadEntranceConfig(b), true));
			m_panel.AlarmAcuSettings = acus;
			m_panel.AlarmIoSettings = switching;
			m_panel.ClearingIoSettings = clearing;
			m_panel.ReloadWithTiming();
			// The alarm starts out disabled only when no building has an ACU serial above zero and
			// no switching or clearing action returns true from B().
			m_panel.AlarmDisabled = !(acus.Values.Any(acu => acu.ACUSerial > 0) || switching.Values.Any(action => action.B()) || clearing.Values.Any(action => action.B()));
		}

		public void Activate() {
			m_panel.Visible = true;
			m_activated = true;
			m_logger.Debug("AlarmSettingsCtrl activated");
		}

		public void DeActivate() {
			m_panel.Visible = false;
		}

		public bool IsValid() {
			return true;
		}

		/// <summary>
		/// The panel rebuilds its values from the controls on each read, so a page that was shown counts as changed.
		/// </summary>
		public bool IsChanged() {
			return m_activated;
		}

		public void WriteSettings() {
			Dictionary<string, AlarmACU> acus = m_panel.AlarmAcuSettings;
			Dictionary<string, Ce> switching = m_panel.AlarmIoSettings;
			Dictionary<string, Ce> clearing = m_panel.ClearingIoSettings;
			// All three stores are wiped before writing, so a building missing from the panel's
			// dictionaries keeps no stale alarm entry.
			m_settings.ClearAlarmSettings();
			m_settings.ClearReaderConfigs();
			m_settings.ClearEntranceConfigs();
			foreach(KeyValuePair<string, AlarmACU> acu in acus) {
				m_settings.WriteAlarmAcu(acu.Key, acu.Value);
			}
			foreach(KeyValuePair<string, Ce> action in switching) {
				// Each switching action is stored with its C() value in IsVisible, which ToAction
				// reads back through a() on the next Init.
				m_settings.WriteReaderConfig(action.Key, new ScoreEntry(action.Key, action.Value.A(), action.Value.a()) { IsVisible = action.Value.C() });
			}
			foreach(KeyValuePair<string, Ce> action in clearing) {
				// Each clearing action is stored with its c() value in IsLocked, which ToAction
				// reads back through B() on the next Init.
				m_settings.WriteEntranceConfig(action.Key, new ScoreEntry(action.Key, action.Value.A(), action.Value.a()) { IsLocked = action.Value.c() });
			}
		}

		/// <summary>
		/// What the server says of the chosen alarm ACU and its slaves, and who the alarm users are.
		/// </summary>
		internal List<string> Validate(AlarmACUValidationParams parameters) {
			List<string> result = new List<string>();
			try {
				// Only the slave ACUs whose address appears in the chosen SlaveACUs are checked;
				// the main alarm ACU is put first, so its messages come before theirs.
				List<AlarmACUInfo> acus = m_loader.GetSlaveAlarmAcus().FindAll(acu => parameters.SlaveACUs.Contains(acu.Address));
				acus.Insert(0, m_loader.GetAlarmAcu(parameters.AlarmACU));
				foreach(AlarmACUInfo acu in acus) {
					// A pulse duration of zero or below is reported for that ACU, and a set
					// OpenAfter3 adds a second message for the same ACU.
					if(acu.PulseDuration <= 0) {
						result.Add(acu.Name + ": " + Lang.valInvalidPulseDuration);
					}
					if(acu.OpenAfter3) {
						result.Add(acu.Name + ": " + Lang.valOpenAsDisarmed);
					}
				}
				result.AddRange(m_loader.GetAlarmUsers().Select(user => Lang.valAlarmUser + " " + user));
			} catch(DataAccessException exception) {
				result.Add(exception.Message);
			}
			return result;
		}

		private static Ce ToAction(string building, ScoreEntry entry, bool clearing) {
			Ce action = new Ce(building, entry.Label, entry.Count);
			if(clearing) {
				action.B(entry.IsLocked);
			} else {
				action.a(entry.IsVisible);
			}
			return action;
		}
	}
}
