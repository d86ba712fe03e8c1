/*
 * Ties an AttendanceSettingsControl panel to a ControllerSettings object. The constructor adds the
 * panel to the host form hidden. Init copies stored values into the panel, and IsChanged compares
 * the panel against the store field by field. WriteSettings copies the panel back only after
 * Activate has set m_activated. Every settings change the panel reports raises OnValidityChanged
 * with the result of IsValid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using B;
using A;
using Net2MgrBase.Controller;
using App.Pairs;
using log4net;

namespace Net2WebAttendanceMgr.Controller {
	internal class AdditionalSettingsCtrl : I_Controller {
		/// <summary>
		/// Receives the sender and the current IsValid result, both on panel changes and when
		/// Activate runs.
		/// </summary>
		public event BoolHandler OnValidityChanged;

		/// <summary>
		/// These write-only properties only forward their values to the panel, which keeps the
		/// state.
		/// </summary>
		public bool MultipleBuildingsDefined {
			set { m_panel.DailyClearActive = value; }
		}

		public List<AccessLevelOption> Net2Roles {
			set { m_panel.LoadRoleItems = value; }
		}

		public List<ExtraFieldOption> Net2Fields {
			set { m_panel.LoadExtraFieldItems = value; }
		}

		public List<OvertimeReaderOption> Net2Readers {
			set { m_panel.LoadOvertimeReaderItems = value; }
		}

		public bool MustBeConcealed {
			get;
			set;
		}

		/// <summary>
		/// Only Activate sets this flag, and DeActivate does not clear it. WriteSettings does
		/// nothing until it is set, and IsValid fails an active daily clear with a reader selection
		/// until it is set.
		/// </summary>
		private bool m_activated;
		private readonly AlarmSettings.AttendanceSettingsControl m_panel;
		private readonly AlarmSettings.ControllerSettings m_settings;
		private static readonly ILog m_logger = LogManager.GetLogger("ASC");

		public AdditionalSettingsCtrl(Form baseForm, AlarmSettings.ControllerSettings settings, ToolTip tooltip) {
			m_settings = settings;
			m_panel = new AlarmSettings.AttendanceSettingsControl(tooltip);
			m_panel.AddSettingsChanged(HandleValidityChange);
			baseForm.Controls.Add(m_panel);
			// The panel sits at a fixed offset and is anchored on all four sides, so it resizes
			// with the form.
			m_panel.Location = new System.Drawing.Point(38, 68);
			m_panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			m_panel.Visible = false;
		}

		public void Activate() {
			m_panel.Visible = true;
			m_activated = true;
			// Raised again now so the host sees the validity with m_activated set.
			HandleValidityChange(this, EventArgs.Empty);
			m_logger.Debug("AdditionalSettingsCtrl activated");   
		}

		public void DeActivate() {
			m_panel.Hide();
		}

		public void Init() {
			m_panel.SingleClickEnabled = m_settings.aA();
			m_panel.DailyClearEnabled = m_settings.aG();
			// The clear time is kept as a DateTime, and only its hour and minute reach the panel.
			m_panel.ClearHours = m_settings.ag().Hour;
			m_panel.ClearMinutes = m_settings.ag().Minute;
			m_panel.AutoLogOutMinutes = m_settings.z();
			m_panel.SelectedRoleId = m_settings.ar();
			m_panel.SelectedExtraField = m_settings.@as();
			m_panel.CurrentSelection = m_settings.aH();
			m_panel.ClearDelayHours = m_settings.ah();
			m_panel.CancelClearHours = m_settings.aI();
			// The stored flag is the inverse of the checkbox: ao() true means ShowAsAbsent is off.
			// WriteSettings and IsChanged invert it the same way.
			m_panel.ShowAsAbsent = !m_settings.ao();
			m_panel.SuppressUserImages = m_settings.at();
		}

		public bool IsChanged() {
			DateTime accessTimeout = m_settings.ag();
			return m_panel.DailyClearEnabled != m_settings.aG() ||
			       m_panel.ClearHours != accessTimeout.Hour ||
			       m_panel.ClearMinutes != accessTimeout.Minute ||
			       m_settings.aA() != m_panel.SingleClickEnabled ||
			       m_settings.ar() != m_panel.SelectedRoleId ||
			       m_settings.@as() != m_panel.SelectedExtraField ||
			       !AlarmSettings.ReaderComparer.A(m_settings.aH(), m_panel.CurrentSelection) ||
			       m_settings.ah() != m_panel.ClearDelayHours ||
			       m_settings.aI() != m_panel.CancelClearHours ||
			       m_settings.z() != m_panel.AutoLogOutMinutes ||
			       m_settings.ao() != !m_panel.ShowAsAbsent ||
			       m_settings.at() != m_panel.SuppressUserImages;
		}

		public bool IsValid() {
			bool valid = true;
			if(m_panel.DailyClearEnabled && m_panel.CurrentSelection != null) {
				// Example: a delay of 5 hours with a cancel of 3 is invalid, while 3 with 3
				// passes. The check applies only when daily clear is on and a selection exists.
				if(!m_activated || m_panel.ClearDelayHours > m_panel.CancelClearHours) {
					valid = false;
				}
			}
			m_logger.Debug($"AdditionalSettingsCtrl() valid: {valid}.");
			return valid;
		}

		public void WriteSettings() {
			if(m_activated) {
				m_settings.E(m_panel.SingleClickEnabled);
				m_settings.G(m_panel.DailyClearEnabled);

				int hour = m_panel.ClearHours;
				int minute = m_panel.ClearMinutes;
				// The time is rebuilt as a zero-padded string with zero seconds, so 7 and 5 become
				// "07:05:00", then parsed by Bp.C.
				m_settings.A(Bp.C($"{hour:00}:{minute:00}:00"));
				m_settings.h(m_panel.SelectedRoleId);
				m_settings.aC(m_panel.SelectedExtraField);
				m_settings.A(m_panel.CurrentSelection);
				m_settings.ah(m_panel.ClearDelayHours);
				m_settings.aI(m_panel.CancelClearHours);
				m_settings.e(m_panel.AutoLogOutMinutes);
				m_settings.i(!m_panel.ShowAsAbsent);
				m_settings.j(m_panel.SuppressUserImages);

				m_logger.Debug($"AdditionalSettingsCtrl() WriteSettings called");
			} else {
				m_logger.Debug($"AdditionalSettingsCtrl() WriteSettings not initialized");
			}
		}

		private void HandleValidityChange(object sender, EventArgs e) {
			OnValidityChanged?.Invoke(sender, IsValid());
		}

	}
}
