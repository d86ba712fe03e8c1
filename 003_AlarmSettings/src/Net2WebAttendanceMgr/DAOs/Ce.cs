namespace Net2WebAttendanceMgr.DAOs
{
	/// <summary>
	/// A building's IO-board action: the board, its relay (1 to 4) and whether the signal is inverted.
	/// </summary>
	public class Ce {
		private readonly string mac;
		private readonly int relay;
		private bool clearingInverted;
		private bool alarmInverted;

		public Ce(string building, string mac, int relay) {
			this.mac = mac;
			this.relay = relay;
		}

		public string A() { return mac; }

		public int a() { return relay; }

		/// <summary>True when the action names a board and a relay.</summary>
		public bool B() { return !string.IsNullOrEmpty(mac) && relay > 0; }

		public void B(bool inverted) { clearingInverted = inverted; }

		public bool c() { return clearingInverted; }

		public void a(bool inverted) { alarmInverted = inverted; }

		public bool C() { return alarmInverted; }
	}
}
