using System;
using System.Collections.Generic;
using A;
using App.Visitors;

namespace AlarmSettings
{
	/// <summary>
	/// The service's settings as the configuration pages read and write them: each short name stands for
	/// the getter or setter whose value the service uses for that option.
	/// </summary>
	public class ControllerSettings : AttendanceWebSettings {
		public bool aA() { return GetUseSsl(); }
		public void E(bool value) { SetUseSsl(value); }
		public bool aG() { return GetEnableVisitor(); }
		public void G(bool value) { SetEnableVisitor(value); }
		public DateTime ag() { return GetAutoClearTime(); }
		public void A(DateTime value) { SetAutoClearTime(value); }
		public int z() { return GetConfiguredCount(); }
		public void e(int value) { SetConfiguredCount(value); }
		public int ar() { return GetPresenceTimeLimit(); }
		public void h(int value) { SetPresenceTimeLimit(value); }
		public string @as() { return GetOvertimeReaderName(); }
		public void aC(string value) { SetOvertimeReaderName(value); }
		public int ah() { return GetPollInterval(); }
		public void ah(int value) { SetPollInterval(value); }
		public int aI() { return GetRetryCount(); }
		public void aI(int value) { SetRetryCount(value); }
		public bool ao() { return GetCanSelectDepartment(); }
		public void i(bool value) { SetCanSelectDepartment(value); }
		public bool at() { return GetSuppressUserImages(); }
		public void j(bool value) { SetSuppressUserImages(value); }
		public List<int> aF() { return GetOvertimeReaders(); }
		public void a(List<int> value) { SetOvertimeReaders(value); }

		/// <summary>
		/// The buildings as the service takes them: the stored names when there are several, else its one
		/// generic building.
		/// </summary>
		public List<string> GetBuildingNames() {
			List<string> names = GetMarkerImages();
			return names.Count > 1 ? names : new List<string> { App.Resources.StringTable.Resource265() };
		}

		/// <summary>The overtime reader, keyed by the text of its serial and sub address.</summary>
		public ReaderSelection aH() {
			GridPoint reader = GetDefaultCard();
			return new ReaderSelection(reader?.ToString());
		}

		public void A(ReaderSelection value) {
			string key = value?.ToString();
			SetDefaultCard(string.IsNullOrEmpty(key) ? null : new GridPoint(key));
		}
	}
}
