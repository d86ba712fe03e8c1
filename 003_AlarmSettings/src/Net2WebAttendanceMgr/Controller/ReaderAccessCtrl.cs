/*
 * Runs the reader page. The constructor places a hidden panel on the form, and Init hands it the
 * shared device list and two stored reader-id lists. IsChanged and WriteSettings compare and store
 * the panel's two lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlarmSettings;
using Net2Base.DAO;
using Net2MgrBase.Controller;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	/// <summary>
	/// Page controller for the outside-world and entrance readers; the service marks the outside world by the
	/// first list and the entrance directions by the second.
	/// </summary>
	internal class ReaderAccessCtrl : I_Controller {
		public bool MustBeConcealed { get; set; }

		private readonly ReaderAccessPanel m_panel;
		private readonly ControllerSettings m_settings;
		private readonly List<DeviceRecord> m_devices;
		private static readonly ILog m_logger = LogManager.GetLogger("RAC");

		public ReaderAccessCtrl(Form baseForm, ControllerSettings settings, ToolTip tooltip, List<DeviceRecord> devices) {
			m_settings = settings;
			m_devices = devices;
			m_panel = new ReaderAccessPanel(tooltip);
			baseForm.Controls.Add(m_panel);
			// Uses the same location and anchoring as the buildings page, so the pages overlap and
			// only the active one is visible.
			m_panel.Location = new Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Init() {
			m_panel.SetDeviceRecords(m_devices);
			m_panel.SetOutsideReaderIds(m_settings.GetEntranceReaders());
			m_panel.SetEntranceReaderIds(m_settings.GetIgnoredReaders());
			m_panel.SetReady(true);
		}

		public void Activate() {
			m_panel.Visible = true;
			m_logger.Debug("ReaderAccessCtrl activated");
		}

		public void DeActivate() {
			m_panel.Visible = false;
		}

		/// <summary>
		/// Any selection is accepted; this page never blocks the save.
		/// </summary>
		public bool IsValid() {
			return true;
		}

		public bool IsChanged() {
			// Order is ignored because both sides are sorted before the compare. Ids 3,1 against
			// stored 1,3 count as unchanged, but a repeated id, 1,1,3 against 1,3, counts as a
			// change.
			return !m_panel.GetOutsideReaderIds().OrderBy(id => id).SequenceEqual(m_settings.GetEntranceReaders().OrderBy(id => id)) ||
			       !m_panel.GetEntranceReaderIds().OrderBy(id => id).SequenceEqual(m_settings.GetIgnoredReaders().OrderBy(id => id));
		}

		public void WriteSettings() {
			m_settings.SetEntranceReaders(m_panel.GetOutsideReaderIds());
			m_settings.SetExitReaders(m_panel.GetEntranceReaderIds());
		}
	}
}
