using System.Collections.Generic;
using System.Windows.Forms;
using AlarmSettings;
using Net2Base.DAO;
using Net2MgrBase.Controller;

namespace Net2WebAttendanceMgr.Controller {
	/// <summary>
	/// Builds the configuration form's pages over the service's settings and the access-control server.
	/// </summary>
	public class MainNet2WebAttendanceConfigFormCtrl {
		private readonly ToolTip m_tooltip = new ToolTip();
		private readonly ControllerSettings m_settings = new ControllerSettings();
		private readonly AlarmDataLoader m_loader = new AlarmDataLoader();

		/// <summary>
		/// Creates every page on the form, each loaded once from the settings; all of them share the same
		/// device records. What one page changes, the others show on the next start, after the save.
		/// </summary>
		public List<I_Controller> CreatePages(Form form) {
			List<DeviceRecord> devices = new List<DeviceRecord>(m_loader.aJ().Values);
			AdditionalSettingsCtrl additional = new AdditionalSettingsCtrl(form, m_settings, m_tooltip);
			additional.Net2Roles = m_loader.GetRoles();
			additional.Net2Fields = m_loader.GetSelectableFields();
			additional.Net2Readers = m_loader.GetReaders();
			additional.MultipleBuildingsDefined = m_settings.GetMarkerImages().Count > 1;
			SelectAcusToIgnoreCtrl ignore = new SelectAcusToIgnoreCtrl(form, m_settings, m_tooltip);
			ignore.DeviceRecords = devices;
			List<I_Controller> pages = new List<I_Controller> {
				additional,
				ignore,
				new AlarmSettingsCtrl(form, m_settings, m_tooltip, m_loader, devices),
				new ReaderAccessCtrl(form, m_settings, m_tooltip, devices),
				new CompanyLogoCtrl(form, m_settings, m_tooltip),
				new MultipleBuildingsCtrl(form, m_settings, m_tooltip, devices)
			};
			pages.ForEach(page => page.Init());
			return pages;
		}
	}
}
