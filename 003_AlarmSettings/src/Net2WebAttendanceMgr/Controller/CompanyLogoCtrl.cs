/*
 * Connects the company logo panel to ControllerSettings. Init turns the text from GetCompanyName
 * into the logo image through ImageLoader and loads the title and hover text. IsChanged compares
 * the panel's current values with the stored ones. WriteSettings converts the image back to text
 * only after the panel has raised ImageChanged; the title and hover text are always written.
 */
using System.Drawing;
using System.Windows.Forms;
using AlarmSettings;
using B;
using Net2MgrBase.Controller;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	/// <summary>
	/// Page controller for the company logo, title and hover text that the service sends to its web clients.
	/// </summary>
	internal class CompanyLogoCtrl : I_Controller {
		public bool MustBeConcealed { get; set; }

		/// <summary>
		/// This becomes true on any ImageChanged from the panel and is never reset, so a later Init
		/// does not clear it.
		/// </summary>
		private bool m_imageChanged;
		private readonly CompanyLogoPanel m_panel;
		private readonly ControllerSettings m_settings;
		private static readonly ILog m_logger = LogManager.GetLogger("CLC");

		public CompanyLogoCtrl(Form baseForm, ControllerSettings settings, ToolTip tooltip) {
			m_settings = settings;
			m_panel = new CompanyLogoPanel(tooltip);
			m_panel.ImageChanged += (sender, e) => m_imageChanged = true;
			baseForm.Controls.Add(m_panel);
			m_panel.Location = new Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Init() {
			// Without a stored logo the panel keeps its default one.
			string logo = m_settings.GetCompanyName();
			if(!string.IsNullOrEmpty(logo)) {
				m_panel.SetLogoImage(ImageLoader.ToImage(logo));
			}
			m_panel.SetTitle(m_settings.GetDocumentRoot());
			m_panel.SetHoverText(m_settings.GetExtraFieldName());
		}

		public void Activate() {
			m_panel.Visible = true;
			m_logger.Debug("CompanyLogoCtrl activated");
		}

		public void DeActivate() {
			m_panel.Visible = false;
		}

		public bool IsValid() {
			return true;
		}

		public bool IsChanged() {
			// The title and hover text are compared with ordinal string equality, so even a change
			// of case or spacing counts as a change.
			return m_imageChanged || m_panel.GetTitle() != m_settings.GetDocumentRoot() || m_panel.GetHoverText() != m_settings.GetExtraFieldName();
		}

		public void WriteSettings() {
			// An untouched image is not converted back to text, so the stored logo text stays
			// exactly as it was read.
			if(m_imageChanged) {
				m_settings.SetCompanyName(ImageLoader.ToText(m_panel.GetLogoImage()));
			}
			m_settings.SetDocumentRoot(m_panel.GetTitle());
			m_settings.SetExtraFieldName(m_panel.GetHoverText());
		}
	}
}
